/// <summary>
/// BothUnavailable is 3, numerically 1 | 2, though the enum has no Flags attribute.
/// </summary>
public enum e_FreezeType
{
    None = 0,
    RedUnavailable = 1,
    BlueUnavailable = 2,
    BothUnavailable = 3
}
