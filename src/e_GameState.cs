/// <summary>
/// INIT_GAME is the zero default; the five states run 0 to 4.
/// </summary>
public enum e_GameState
{
    INIT_GAME = 0,
    CREATROLE = 1,
    ENTERGAME = 2,
    GAMING = 3,
    WAITING = 4
}
