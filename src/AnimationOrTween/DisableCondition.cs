namespace AnimationOrTween
{
/// <summary>
/// What to do with the game object when the tween completes.
/// </summary>
public enum DisableCondition
{
    /// <summary>
    /// Same -1/0/1 scheme as Direction; DoNotDisable is the default.
    /// </summary>
    DisableAfterReverse = -1,
    DoNotDisable = 0,
    DisableAfterForward = 1,
}
}
