/// <summary>
/// Numbering starts at 1. A default-initialised field holds 0, which matches no member.
/// </summary>
public enum e_BattleListType
{
    PvpQuickBattle = 1,
    PveSim = 2,
    PveStage = 3,
    PvpPractice = 4,
    PvpSenior = 5,
    PvpPrimary = 6
}
