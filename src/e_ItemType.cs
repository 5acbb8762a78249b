/// <summary>
/// 道具类型
/// </summary>
public enum e_ItemType
{
    /// <summary>
    /// ITEMTYPE_ALL = 0 lies below ITEMTYPE_BEGIN = 1 in e_ItemTypeRange; members 1 to 8 fall
    /// inside that item range.
    /// </summary>
    ITEMTYPE_ALL = 0,

    ITEMTYPE_FirstAttack = 1, // Hourglass

    ITEMTYPE_MoneyGain = 2, // Start

    ITEMTYPE_TimeHalved = 3, // Moon

    ITEMTYPE_TimeFreeze = 4, // Beetle

    ITEMTYPE_ScreenJamming = 5, // Anchor

    ITEMTYPE_BoardFreeze = 6, // h Flower

    ITEMTYPE_ClearFreezeAndJamming = 7, // Hand

    ITEMTYPE_Tips = 8, // Flame
}
