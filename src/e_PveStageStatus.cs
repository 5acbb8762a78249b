/// <summary>
/// Passed is 1, CanPass 2, NotPassed 3; zero matches none.
/// </summary>
public enum e_PveStageStatus
{
    Passed = 1,
    CanPass = 2,
    NotPassed = 3,
}
