/// <summary>
/// E_SOCKET_CLOSED is zero, so a default-initialised status reads as closed.
/// </summary>
public enum SocketStatus
{
    E_SOCKET_CLOSED = 0,
    E_SOCKET_CONNECTED = 1,
    E_SOCKET_TIMEOUT = 2
}
