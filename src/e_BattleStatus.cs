/// <summary>
/// Idle is zero, so an unset status reads as Idle.
/// </summary>
public enum e_BattleStatus
{
    Idle = 0,
    Attack = 1,
    GameOver = 2
}
