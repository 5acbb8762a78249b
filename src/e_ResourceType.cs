/// <summary>
/// Normal is zero; the other four follow as 1 to 4.
/// </summary>
public enum e_ResourceType
{
    Normal,
    BornPos,
    BattleLine,
    BattleArea,
    MainCarmea,
}
