/// <summary>
/// None is the zero default; Easy to VeryHard follow as 1 to 4.
/// </summary>
public enum e_Difficulty
{
    None,
    Easy,
    Middle,
    Hard,
    VeryHard
}
