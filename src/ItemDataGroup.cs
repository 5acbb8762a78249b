/*
 * Collects ItemData entries that share one item type, whose pb.ItemType supplies the group's name
 * and icon. GetNum sums their counts, and GetFirstItemData returns the first entry that still
 * holds some.
 */
using UnityEngine;
using System.Collections.Generic;
using pb;

public class ItemDataGroup
{
    public System.Collections.Generic.List<ItemData> GetList()
    {
        return DataList_;
    }
    private System.Collections.Generic.List<ItemData> DataList_ = new System.Collections.Generic.List<ItemData>();
    private pb.ItemType TypeRef_;

    public ItemDataGroup(int typeID)
    {
        TypeRef_ = DataConfigMgr.Instance.GetItemType(typeID);
        // A missing type is only logged, leaving TypeRef_ null for GetName and GetIcon.
        if (TypeRef_ == null)
        {
            GameLog.LogError("道具[" + typeID + "]数据有误");
        }
    }

    public string GetName()
    {
        return TypeRef_.Name;
    }
    public string GetIcon()
    {
        return TypeRef_.Icon;
    }
    public pb.ItemType GetTypeRef()
    {
        return TypeRef_;
    }
    public void Add(ItemData data)
    {
        DataList_.Add(data);
    }

    public void Add(List<ItemData> itemList)
    {
        // Inserting at Count appends the whole list in its order.
        DataList_.InsertRange(DataList_.Count, itemList);
    }

    public int GetNum()
    {
        int num = 0;
        for (int i = 0; i < DataList_.Count; ++i)
        {
            num += DataList_[i].GetCount();
        }
        return num;
    }

    /// <summary>
    /// 获取第一个道具
    /// </summary>
    /// <returns></returns>
    public ItemData GetFirstItemData()
    {
        // Leading entries with a count of 0 are removed from the list for good, not just skipped;
        // returns null once the list is empty.
        while (DataList_.Count != 0)
        {
            ItemData data = DataList_[0];
            if (data.GetCount() == 0)
            {
                DataList_.Remove(data);
                continue;
            }
            return data;
        }
        return null;
    }
}
