/// <summary>
/// BATTLE_NONE is the zero default; four further states follow as 1 to 4.
/// </summary>
public enum e_BattleState
{
    BATTLE_NONE = 0,
    BATTLING = 1,
    BATTLE_END = 2,
    BATTLE_SLEEP = 3,
    BATTLE_PRENEXT = 4
}
