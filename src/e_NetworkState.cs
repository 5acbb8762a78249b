/// <summary>
/// 网络连接状态
/// </summary>
public enum e_NetworkState
{
    /// <summary>
    /// No member is 0 or 5, so a default field or a cast of 5 gives an unnamed value.
    /// </summary>
    NoneConnect = 1,  //未连接
    ConnectDisconnected = 2, //端口已断开
    Connected = 3,   //已连接
    ConnectFailed = 4, // 连接失败
    Waiting = 6, //等待中
}
