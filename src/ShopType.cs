/// <summary>
/// Values start at 1, so a default-initialised field matches neither member.
/// </summary>
public enum ShopType
{
    Gold = 1,
    Item = 2
}
