/// <summary>
/// The nine zones of the board controller a press or drag falls in (BoardControl).
/// </summary>
public enum e_ControlZone
{
    Center,
    Left,
    Right,
    Top,
    Bottom,
    LeftTop,
    LeftBottom,
    RightTop,
    RightBottom
}
