/// <summary>
/// None is the zero default; the three battle phases follow as 1 to 3.
/// </summary>
public enum e_StoryBattleStatus
{
    None,
    Before_Battle,
    In_Battle,
    After_Battle
}
