/// <summary>
/// Four conditions numbered 1 to 4; zero names no condition.
/// </summary>
public enum e_PassCondition
{
    MoreScores = 1,
    UseUpBlocksBySize = 2,
    PerfectAttack = 3,
    UseDesignatedBoard = 4,
}
