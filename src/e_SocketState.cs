/// <summary>
/// SCK_CLOSED is -1 and 0 is unnamed, so a default field is not SCK_CLOSED.
/// </summary>
public enum e_SocketState
{   /// <summary>
    /// 端口连接已断开
    /// </summary>
    SCK_CLOSED = -1, //-1 
    SCK_CONNECTING = 0x00000001,
    /// <summary>
    /// 端口连接成功
    /// </summary>
    SCK_CONNECTED = 0x00000002
}
