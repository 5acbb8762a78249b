/// <summary>
/// A task's sub-type, the Type column of the daily and achievement task tables; no value is
/// named in code.
/// </summary>
public enum e_TaskSubType
{
}
