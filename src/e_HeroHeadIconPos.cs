/// <summary>
/// 0 is unnamed, so an unassigned position matches neither side.
/// </summary>
public enum e_HeroHeadIconPos
{
    Left = 1,
    Right = 2
}
