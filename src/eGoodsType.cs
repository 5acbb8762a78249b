/// <summary>
/// None is zero; the four goods kinds follow as 1 to 4.
/// </summary>
public enum eGoodsType
{
    None = 0,
    GT_Item = 1,
    GT_Equip = 2,
    GT_Esoterica = 3,
    GT_Book = 4
}
