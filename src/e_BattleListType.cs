/// <summary>
/// Numbering starts at 1; None (0) is a default-initialised field that names no list.
/// </summary>
public enum e_BattleListType
{
    None = 0,
    PvpQuickBattle = 1,
    PveSim = 2,
    PveStage = 3,
    PvpPractice = 4,
    PvpSenior = 5,
    PvpPrimary = 6
}
