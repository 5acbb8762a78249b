/// <summary>
/// Gem is 1 and Item 2; zero names neither member.
/// </summary>
public enum e_CommodityType
{
    Gem = 1,
    Item = 2
}
