/// <summary>
/// Each BEGIN is the previous END plus one. Read inclusively, the blocks are 1-100, 101-200,
/// 201-300 and 301-400.
/// </summary>
public enum e_ItemTypeRange
{
    /// <summary>
    /// 道具
    /// </summary>
    ITEMTYPE_BEGIN = 1,
    ITEMTYPE_END = 100,

    /// <summary>
    /// 装备
    /// </summary>
    EQUIPMENTTYPE_BEGIN = 101,
    EQUIPMENTTYPE_END = 200,

    /// <summary>
    /// 秘籍
    /// </summary>
    ESOTERICATYPE_BEGIN = 201,
    ESOTERICATYPE_END = 300,

    BOOK_BEGIN = 301,
    BOOK_END = 400
}
