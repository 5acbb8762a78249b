/*
 * Orders ItemData ascending by the ID of its item reference.
 */
using System.Collections.Generic;

public class ItemListCompare : IComparer<ItemData>
{
    public int Compare(ItemData data1, ItemData data2)
    {
        return data1.GetItemRef().ID.CompareTo(data2.GetItemRef().ID);
    }
}
