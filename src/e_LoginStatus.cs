/// <summary>
/// Three statuses numbered 1 to 3; zero matches none.
/// </summary>
public enum e_LoginStatus
{
    EnterGame = 1,
    Login = 2,
    Register = 3
}
