/// <summary>
/// Six tip kinds numbered 1 to 6; zero names no tip.
/// </summary>
public enum e_StatusTipType
{
    MatchPlayer = 1,
    ReLogin = 2,
    LoginTimeout = 3,
    RivalOffline = 4,
    MoneyNotEnough = 5,
    KickOff = 6
}
