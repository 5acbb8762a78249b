namespace AnimationOrTween
{
/// <summary>
/// What to do if the target game object is currently disabled when the tween gets activated.
/// </summary>
public enum EnableCondition
{
    /// <summary>
    /// DoNothing = 0 is the default for an unassigned field.
    /// </summary>
    DoNothing = 0,
    EnableThenPlay = 1,
    IgnoreDisabledState = 2,
}
}
