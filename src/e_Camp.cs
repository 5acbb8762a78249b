/// <summary>
/// Empty is zero, so a default-initialised camp reads as Empty.
/// </summary>
public enum e_Camp
{
    Empty = 0,
    Red = 1,
    Blue = 2
}
