/// <summary>
/// None is zero; the four factions follow as 1 to 4.
/// </summary>
public enum e_Faction
{
    None = 0,
    Air = 1,
    Earth = 2,
    Water = 3,
    Fire = 4
}
