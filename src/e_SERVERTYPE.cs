/// <summary>
/// Three server kinds numbered 1 to 3; zero matches none.
/// </summary>
public enum e_SERVERTYPE
{
    GameServer = 1,
    LogServer = 2,
    GateServer = 3
}
