/// <summary>
/// Numbered 1 to 3; zero, the default value, names no member.
/// </summary>
public enum e_BattleType
{
    PVE = 1,
    ENCOUNTER_PVE = 2,
    PVP = 3
}
