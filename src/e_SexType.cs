/// <summary>
/// All is zero, so an unset field reads as All.
/// </summary>
public enum e_SexType
{
    All = 0,
    Male = 1,
    Famale = 2
}
