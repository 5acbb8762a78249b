/// <summary>
/// PLAYER is 1 and NPC 2; zero names neither role.
/// </summary>
public enum e_ROLETYPE
{
    PLAYER = 1,
    NPC = 2
}
