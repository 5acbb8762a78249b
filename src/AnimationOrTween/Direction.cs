namespace AnimationOrTween
{
/// <summary>
/// Direction you want to play the animation in.
/// </summary>
public enum Direction
{
    /// <summary>
    /// The sign gives the direction: -1 is reverse and 1 is forward. 0, the default, is Toggle.
    /// </summary>
    Reverse = -1,
    Toggle = 0,
    Forward = 1,
}
}
