/// <summary>
/// Daily is 1 and Achievement 2; zero matches neither.
/// </summary>
public enum e_TaskType
{
    Daily = 1,
    Achievement = 2
}
