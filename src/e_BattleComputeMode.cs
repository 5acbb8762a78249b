/// <summary>
/// Starts at 1, so a default-initialised field matches neither mode.
/// </summary>
public enum e_BattleComputeMode
{
    BATTLE_AUTO = 1,
    BATTLE_UI_SHOW = 2
}
