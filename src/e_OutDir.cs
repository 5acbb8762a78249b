/// <summary>
/// Default is zero; Left, Top, Right and Bottom follow as 1 to 4.
/// </summary>
public enum e_OutDir
{
    Default,
    Left,
    Top,
    Right,
    Bottom,
}
