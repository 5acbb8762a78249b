/// <summary>
/// None is zero; the four directions follow as 1 to 4.
/// </summary>
public enum e_MoveDirection
{
    None = 0,
    ToLeft = 1,
    ToRight = 2,
    ToTop = 3,
    ToBottom = 4
}
