/*
 * Wraps one item: its type ID and count, plus a pb.ItemType record that the name, icon,
 * description, type and effect getters read from.
 */
using UnityEngine;
using System;

public class ItemData
{
    protected int ID_;
    /// <summary>
    /// Starts at 1, so the constructor taking a pb.ItemType gives a count of one.
    /// </summary>
    protected int Num_ = 1;
    protected int MoneyCost_;
    /// <summary>
    /// No constructor here fills it, so it stays in its unset state unless its Init is called.
    /// </summary>
    protected ItemFunction ItemFunction_ = new ItemFunction();
    protected pb.ItemType ItemTypeRef_;

    public ItemData()
    {

    }
    public ItemData(pb.ItemInfo info)
    {
        Num_ = info.Num;
        ID_ = info.TypeID;
        ItemTypeRef_ = DataConfigMgr.Instance.GetItemType(ID_);
        // A missing type is only logged; ItemTypeRef_ stays null and the getters that read it
        // would throw.
        if (ItemTypeRef_ == null)
            GameLog.LogError("道具数据有误->item[" + ID_ + "]");
    }
    public ItemData(pb.ItemType typeRef)
    {
        ID_ = typeRef.ID;
        ItemTypeRef_ = typeRef;
    }

    void InitAppendixData()
    {
    }
 
    public int GetTypeID()
    {
        return ID_;
    }
 
    public string GetIcon()
    {
        return ItemTypeRef_.Icon;
    }

    public virtual int GetCount()
    {
        return Num_;
    }
    public string GetDes()
    {
        return ItemTypeRef_.Des;
    }

    public e_ItemType GetItemType()
    {
        return (e_ItemType)ItemTypeRef_.Type;
    }
    public void SetCount(int nCount)
    {
        Num_ = nCount;
    }

    public string GetName()
    {
        return ItemTypeRef_.Name;
    }

    public ItemFunction GetItemFunction()
    {
        return ItemFunction_;
    }
    public pb.ItemType GetItemRef()
    {
        return ItemTypeRef_;
    }

    public string GetSelfEffectName()
    {
        return ItemTypeRef_.SelfEffectName;
    }

    public string GetRivalEffectName()
    {
        return ItemTypeRef_.RivalEffectName;
    }
}
