/*
 * Keeps the player level growth table. A static GrowDataManager instance holds one
 * GrowPlayerLevDataManager, which indexes GrowPlayerLevData entries by level and tracks the
 * highest level added. Each entry is a thin reader over the pb.GrowPlayerLev record it wraps.
 */
using UnityEngine;
using System.Collections.Generic;

using pb;
 
//成长系统配置数据管理类
public class GrowDataManager 
{
    public static GrowDataManager Instance = new GrowDataManager();

    public GrowPlayerLevDataManager PlayerLevMgr = new GrowPlayerLevDataManager();
}

//主角等级成长配置数据
public class GrowPlayerLevDataManager
{
    private Dictionary<int, GrowPlayerLevData> MapDataMgr_ = new Dictionary<int, GrowPlayerLevData>();

    private int MaxLev_;
    public GrowPlayerLevDataManager()
    {

    }

    //增加配置数据
    public void Add(GrowPlayerLevData data)
    {
        int nLev = data.GetLev();
        // On a duplicate level the first entry is kept and the error is only logged.
        if (!MapDataMgr_.ContainsKey(nLev))
        {
            MapDataMgr_.Add(nLev, data);
        }
        else
        {
            GameLog.LogError("主角等级[" + nLev + "]成长配置数据重复");
        }

        // MaxLev_ starts at 0, so it ends as the highest level added, or 0 if no level above 0 was
        // added.
        if (nLev > MaxLev_)
        {
            MaxLev_ = nLev;
        }
    }

    //查询等级成长  配置数据
    public GrowPlayerLevData Query(int nLev)
    {
        if (MapDataMgr_.ContainsKey(nLev))
            return MapDataMgr_[nLev];

        return null;
    }
    public int GetMaxLev()
    {
        return MaxLev_;
    }
}

//主角等级成长配置数据
public class GrowPlayerLevData
{
    private pb.GrowPlayerLev TypeRef_;

    public GrowPlayerLevData(pb.GrowPlayerLev pbData)
    {
        TypeRef_ = pbData;
    }

    public int GetLev()
    {
        return TypeRef_.Lev;
    }

    //下一等级需要的经验值
    public int GetNeededExp()
    {
        return TypeRef_.NeedExp;
    }
    public int GetRewardMoney()
    {
        return TypeRef_.RewardMoney;
    }
}
