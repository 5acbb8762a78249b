/// <summary>
/// Four modes numbered 1 to 4; zero names no mode.
/// </summary>
public enum e_GameMode
{
    Pvp = 1,
    Pve = 2,
    GuideNew = 3,
    GuideWithItem = 4
}
