/// <summary>
/// SSS is 1 and B is 5; zero matches no grade.
/// </summary>
public enum e_ClassifyMode
{
    SSS = 1,
    SS = 2,
    S = 3,
    A = 4,
    B = 5
}
