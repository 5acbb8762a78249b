/*
 * Keeps one ItemData per type ID with its count. Add and Remove update that map, and
 * QueryBattleItemList filters it by item type.
 */
using UnityEngine;
using System.Collections.Generic;
using pb;

//匹配用的道具数据管理
public class ItemDataManager 
{
    private Dictionary<int, ItemData> MapData_ = new Dictionary<int, ItemData>();

    public ItemDataManager()
    {

    }
    
    /// <summary>
    /// 增加道具
    /// </summary>
    /// <param name="data"></param>
    public void Add(ItemData data)
    {
        int id = data.GetTypeID();
        // For a known ID the stored count is replaced by the new one, not added to, and the passed
        // object is discarded.
        if (MapData_.ContainsKey(id))
        {
            MapData_[id].SetCount(data.GetCount());
        }
        else
        {
            MapData_.Add(id, data);
        }
    }

    /// <summary>
    /// 减少道具
    /// </summary>
    /// <param name="itemID"></param>
    /// <param name="itemNum"></param>
    public void Remove(int itemID, int itemNum)
    {

        if (MapData_.ContainsKey(itemID))
        {
            ItemData data = MapData_[itemID];
            // Removing more than is held logs an error and changes nothing; an unknown ID is
            // ignored.
            if (data.GetCount() < itemNum)
            {
                GameLog.LogError("can not be here");
                return;
            }

            int newCount = data.GetCount() - itemNum;
            // An entry that reaches 0 is removed, so GetItemCount then returns 0 through its
            // missing-key path.
            if (newCount == 0)
            {
                MapData_.Remove(itemID);
            }
            else
            {
                data.SetCount(newCount);
            }
        }
    }


    /// <summary>
    /// 返回某道具的数量
    /// </summary>
    /// <param name="itemID"></param>
    /// <returns></returns>
    public int GetItemCount(int itemID)
    {
        if (MapData_.ContainsKey(itemID))
        {
           return MapData_[itemID].GetCount();
        }
        return 0;
    }

    /// <summary>
    /// 取得战斗可以使用的道具
    /// </summary>
    /// <returns></returns>
    public List<ItemData> QueryBattleItemList()
    {
        List<ItemData> rt = new List<ItemData>(MapData_.Values);
        List<ItemData> rt2 = new List<ItemData>();

        for (int i = 0; i < rt.Count; ++i)
        {
            ItemData data = rt[i];
            // Item types 3 to 8 inclusive are kept: type 2 is left out and type 8 kept. The result
            // is sorted by ItemListCompare.
            if ((int)data.GetItemType() > 2 && (int)data.GetItemType() <= 8)
            {
                rt2.Add(data);
            }
        }
        rt2.Sort(new ItemListCompare());

        return rt2;
    }

    public void Clear()
    {
        MapData_.Clear();
    }
}
