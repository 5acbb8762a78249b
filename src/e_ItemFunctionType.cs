/// <summary>
/// 道具功能类型
/// </summary>
public enum e_ItemFunctionType
{
    /// <summary>
    /// With Invalid at -1, AddHeroExp becomes 0, an unset field's value, and AddPrestige 9.
    /// </summary>
    Invalid = -1,
    AddHeroExp,
    TreasureChest,
    AddExploreSkillExp,
    AddSolidFood,
    AddGem,
    AddMoney,
    AddPlayerExp,
    AddItem,
    AddSkillExp,
    AddPrestige
}
