/// <summary>
/// RMB is 1 and Gem 2; zero matches neither currency.
/// </summary>
public enum e_CurrencyType
{
    RMB = 1,
    Gem = 2
}
