/*
 * Client-side shop catalogue. CommodityData wraps one commodity config entry. When it is built
 * from server info, it looks the config up by id and prepares an ItemData for the item it sells.
 * CommodityDataManager keeps a master list with no duplicate ids, plus gem-only and item-only
 * lists filled by the same Add call, and offers linear lookups by commodity id or item type id.
 * CommodityDataComparer orders commodities by ascending id for Sort.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using pb;

public class CommodityData
{
    /// <summary>
    /// Looks the config up by the server's commodity id. If it is missing, the error is logged and
    /// the constructor returns with both fields null. ItemData_ also stays null when the item type
    /// is not found.
    /// </summary>
    public CommodityData(CommodityInfo info)
    {
        TypeRef_ = DataConfigMgr.Instance.GetCommodityType(info.ID);
        if (null == TypeRef_)
        {
            GameLog.Log("商品[" + info.ID + "]数据有误");
            return;
        }
        ItemType itemType = DataConfigMgr.Instance.GetItemType(TypeRef_.ItemID);
        if (itemType != null)
        {
            ItemData_ = new ItemData(itemType);
        }
    }

    /// <summary>
    /// Stores the config only, so GetItemData returns null for objects built this way.
    /// </summary>
    public CommodityData(CommodityType pbData)
    {
        TypeRef_ = pbData;
    }

    public Int32 GetID()
    {
        return TypeRef_.ID;
    }
    public String GetName()
    {
        return TypeRef_.Name;
    }
    public e_CommodityType GetCommodityType()
    {
        return (e_CommodityType)TypeRef_.Type;
    }
    public e_CurrencyType GetCurrencyType()
    {
        return (e_CurrencyType)TypeRef_.CostType;
    }
    public Int32 GetPrice()
    {
        return TypeRef_.Price;
    }
    public void UpdatePurchaseNum(Int32 purchaseNum)
    {

    }
    public ItemData GetItemData()
    {
        return ItemData_;
    }
    /// <summary>
    /// Looks the item type up again on every call instead of reading ItemData_, so it works for
    /// either constructor.
    /// </summary>
    public ItemType GetItemType()
    {
        ItemType itemType = DataConfigMgr.Instance.GetItemType(TypeRef_.ItemID);
        return itemType;
    }
    public String GetProductID()
    {
        return TypeRef_.ProductID;
    }
    public Int32 GetItemTypeID()
    {
        return TypeRef_.ItemID;
    }
    
    public String GetIcon()
    {
        return TypeRef_.ItemIcon;
    }

    private CommodityType TypeRef_;
    private ItemData ItemData_;
}
public class CommodityDataManager
{
    private List<CommodityData> DataList_ = new List<CommodityData>();
    private List<CommodityData> GoldDataList_ = new List<CommodityData>();
    private List<CommodityData> ItemDataList_ = new List<CommodityData>();
    private int BuyingCount_;
    /// <summary>
    /// Skips a commodity whose id is already listed, so the first one added wins. A new entry goes
    /// into the master list and also into the gem or item list by commodity type. Other types go
    /// only into the master list.
    /// </summary>
    public void Add(CommodityData data)
    {
        bool isFind = false;
        for (int i = 0; i < DataList_.Count; ++i)
        {
            if (DataList_[i].GetID() == data.GetID())
            {
                isFind = true;
                break;
            }
        }
        if (!isFind)
        {
            DataList_.Add(data);
            if (data.GetCommodityType() == e_CommodityType.Gem)
            {
                GoldDataList_.Add(data);
            }
            else if (data.GetCommodityType() == e_CommodityType.Item)
            {
                ItemDataList_.Add(data);
            }
        }
    }

    public CommodityData Query(Int32 id)
    {
        for (int i = 0; i < DataList_.Count; ++i)
        {
            if (DataList_[i].GetID() == id)
            {
                return DataList_[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the first commodity, in list order, that sells the given item type, or null if none
    /// does.
    /// </summary>
    public CommodityData QueryByItemTypeId(Int32 itemTypeId)
    {
        for (int i = 0; i < DataList_.Count; ++i)
        {
            if (DataList_[i].GetItemTypeID() == itemTypeId)
            {
                return DataList_[i];
            }
        }
        return null;
    }

    public List<CommodityData> GetDataList()
    {
        return DataList_;
    }


    /// <summary>
    /// Returns the live gem or item list, not a copy, or null for any other shop type.
    /// </summary>
    public List<CommodityData> GetDataListByShopType( ShopType shopType)
    {
        if ( shopType ==  ShopType.Gold)
        {
          return GoldDataList_;
        }
        else if (shopType == ShopType.Item)
        {
            return ItemDataList_;
        }
        return null;
    }
    /// <summary>
    /// Sorts only the master list. The gem and item lists keep their insertion order.
    /// </summary>
    public void Sort()
    {
        DataList_.Sort(new CommodityDataComparer());
    }
    public void Clear()
    {
    }

    /// <summary>
    /// Builds a new dictionary keyed by id on each call. It relies on ids in DataList_ being
    /// unique, since Dictionary.Add throws on a duplicate key.
    /// </summary>
    public Dictionary<Int32, CommodityData> GetDateDict() 
    {
        Dictionary<Int32, CommodityData> dict = new Dictionary<Int32, CommodityData>();
        foreach (CommodityData data in DataList_)
        {
            dict.Add(data.GetID(), data);
        }

        return dict;
    }
    

    /// <summary>
    /// Looks the commodity up by item type id, not commodity id. When nothing matches, it only logs
    /// an error.
    /// </summary>
    public void QuickBuy(Int32 id)
    {
        CommodityData commodityData = QueryByItemTypeId(id);
        if (null == commodityData)
        {
            GameLog.LogError("没有找到商品数据, ID:" + id);
            return;
        }
    }

    public void SetBuyingCount(int num)
    {
        BuyingCount_ = num;

    }
    public int GetBuyingCount()
    {
        return BuyingCount_;
    }
}

public class CommodityDataComparer : IComparer<CommodityData>
{
    public CommodityDataComparer()
    {
    }
    /// <summary>
    /// Orders by ascending id. For example, ids 12 and 5 compare as 5 before 12.
    /// </summary>
    public Int32 Compare(CommodityData data1, CommodityData data2)
    {
        return data1.GetID().CompareTo(data2.GetID());
    }
}
