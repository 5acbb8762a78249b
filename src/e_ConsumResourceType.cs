/// <summary>
/// Six resource kinds numbered 1 to 6; zero matches none.
/// </summary>
public enum e_ConsumResourceType
{
    Gem = 1,
    Money = 2,
    Exp = 3,
    SkillExp = 4,
    Prestige = 5,
    RMB = 6
}
