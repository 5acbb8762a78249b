/// <summary>
/// iAdBanner显示位置
/// </summary>
public enum iAdGravity
{
    /// <summary>
    /// 顶部
    /// </summary>
    TOP = 0,
    /// <summary>
    /// 底部
    /// </summary>
    BOTTOM = 1
}
