/// <summary>
/// Default is zero; the four sizes follow as 1 to 4.
/// </summary>
public enum e_BlockSize
{
    Default,
    Size_44x44,
    Size_42x42,
    Size_17x17,
    Size_10x10,
}
