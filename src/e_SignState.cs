/// <summary>
/// Finish is 1, Wait 2, Cannot 3; zero matches none.
/// </summary>
public enum e_SignState
{
    Finish = 1,
    Wait = 2,
    Cannot = 3
}
