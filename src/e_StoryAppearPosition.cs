/// <summary>
/// EnterUI is set to 1, so BattleUI takes 2.
/// </summary>
public enum e_StoryAppearPosition
{
    EnterUI=1,
    BattleUI
}
