/// <summary>
/// 九宫格提示面板下TipItem状态枚举，控制新消息提示状态
/// </summary>
public enum e_TipStateType
{
    /// <summary>
    /// None is 1, not 0, so an unassigned field does not equal None.
    /// </summary>
    None = 1,
    ChatRecvPrivateMsg = 2
}
