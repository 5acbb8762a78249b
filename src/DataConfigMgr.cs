/*
 * Loads a protobuf-serialized configuration bundle, from a file path or from a byte buffer, and
 * indexes its tables for lookup. Both loaders deserialize into cfgMgr and then call
 * InitConfigData. InitConfigData copies each table into the Hashtables, Dictionaries and Lists
 * held here, and pushes wrapper objects into other singletons: the player, PvP battle, growth,
 * stage and story managers. The Query and Get methods then read only these indexes and return null
 * when a key is absent. Instance is created eagerly, but any method that reads cfgMgr needs a
 * loader to have run first, or it throws NullReferenceException.
 */
using System;
using System.Collections;
using System.IO;
using ProtoBuf;
using pb;
using System.Collections.Generic;

public class DataConfigMgr
{
    public static readonly DataConfigMgr Instance = new DataConfigMgr();

    public CfgReferenceManager cfgMgr;
    /// <summary>
    /// Hashtables store values as object, so each lookup below casts the row back to its type.
    /// </summary>
    private Hashtable GameConfigMgr_ = new Hashtable();
    private Hashtable TaskDailyMgr_ = new Hashtable();
    private Hashtable TaskAchievementMgr_ = new Hashtable();
    public Hashtable ItemTypeMgr = new Hashtable();
		private Hashtable CommodityTypeMgr_ = new Hashtable();
    private Hashtable PvpPracticeRewardMgr_ = new Hashtable();
    private Hashtable PveSimMgr_ = new Hashtable();
    private List<SignInReward> SignInRewardMgr_ = new List<SignInReward>();
    private List<RoleType> RoleTypeDataList_ = new List<RoleType>();
    private Dictionary<int, PvpRankRewardType> PvpRankRewardTypeCfgDict = new Dictionary<int, PvpRankRewardType>();
    private Dictionary<int, MailType> MailTypeCfgDict = new Dictionary<int, MailType>();
    private List<ExpressionType> ExpressionList_ = new List<ExpressionType>();

	/// <summary>
	/// Deserializes the whole bundle before indexing; a missing path makes File.OpenRead throw
	/// before cfgMgr changes.
	/// </summary>
	public bool Init( String path )
	{
        GameLog.Log(path);
		FileStream file = File.OpenRead( path ); 
		cfgMgr = ProtoBuf.Serializer.Deserialize<CfgReferenceManager> (file);

		InitConfigData();
		return true;
	}


    /// <summary>
    /// Does the same work as Init, but reads bytes already in memory instead of opening a file.
    /// </summary>
    public bool InitFromContent(byte[] buffer)
    {
        MemoryStream memStream = new MemoryStream(buffer);
        cfgMgr = ProtoBuf.Serializer.Deserialize<CfgReferenceManager>(memStream);

        InitConfigData();
        return true;
    }

    public void InitConfigData()
    {
        // Hashtable indexer assignment overwrites, so if two rows share an ID the later row wins;
        // for example, two rows with ID 3 leave the second one stored.
        for (int i = 0; i < cfgMgr.GameConfigurationManager.Count; ++i)
        {
            GameConfiguration data = cfgMgr.GameConfigurationManager[i];

            GameConfigMgr_[data.ID] = data;
        }

        for (int i = 0; i < cfgMgr.TaskDailyTypeManager.Count; ++i)
        {
            TaskDailyType data = cfgMgr.TaskDailyTypeManager[i];
            TaskDailyMgr_[data.ID] = data;
        }

        for (int i = 0; i < cfgMgr.TaskAchievementTypeManager.Count; ++i)
        {
            TaskAchievementType data = cfgMgr.TaskAchievementTypeManager[i];
            TaskAchievementMgr_[data.ID] = data;
        }

        for (int i = 0; i < cfgMgr.ItemTypeManager.Count; ++i)
        {
            ItemType data = cfgMgr.ItemTypeManager[i];
            ItemTypeMgr[data.ID] = data;
        }

        // Besides being indexed, each commodity row is wrapped and added to the player's commodity
        // list.
        for (int i = 0; i < cfgMgr.CommodityTypeManager.Count; ++i)
        {
            CommodityType data = cfgMgr.CommodityTypeManager[i];
            CommodityTypeMgr_[data.ID] = data;
            CommodityData cdata = new CommodityData(data);
            Player.Instance.CommodityDataMgr.Add(cdata);
        }


        for (int i = 0; i < cfgMgr.PvpBattleTypeManager.Count; ++i)
        {
            PvpBattleType data = cfgMgr.PvpBattleTypeManager[i];
            PvpBattleData btData = new PvpBattleData(data);
            PvpBattleDataManager.Instance.Add(btData);
        }

        // Stage and story rows go through the public reload methods, which add to their own
        // managers rather than indexing here.
        ReloadPveStageData();
        
        for (int i = 0; i < cfgMgr.GrowPlayerLevManager.Count; ++i)
        {
            GrowPlayerLev data = cfgMgr.GrowPlayerLevManager[i];
            GrowPlayerLevData gdata = new GrowPlayerLevData(data);
            GrowDataManager.Instance.PlayerLevMgr.Add(gdata);
        }

        ReloadStoryData();

        // Sign-in rewards keep file order, because QuerySignInReward treats list position as the
        // 1-based sign-in count; these Lists are appended to and never reset, so a second call
        // adds every entry again.
        for (int i = 0; i < cfgMgr.SignInRewardManager.Count; ++i)
        {
            SignInReward data = cfgMgr.SignInRewardManager[i];
            SignInRewardMgr_.Add(data);
        }

        for (int i = 0; i < cfgMgr.RoleTypeManager.Count; ++i)
        {
            RoleType data = cfgMgr.RoleTypeManager[i];
            RoleTypeDataList_.Add(data);
        }

        // Keyed by WinCount rather than ID; when win counts repeat, the last row is kept.
        for (int i = 0; i < cfgMgr.PvpActivityRewardTypeManager.Count; ++i)
        {
            PvpActivityRewardType data = cfgMgr.PvpActivityRewardTypeManager[i];
            PvpPracticeRewardMgr_[data.WinCount] = data;
        }

        for (int i = 0; i < cfgMgr.PveSimTypeManager.Count; ++i)
        {
            PveSimType data = cfgMgr.PveSimTypeManager[i];
            PveSimMgr_[data.Difficulty] = data;
        }

        for (int i = 0; i < cfgMgr.ExpressionTypeManager.Count; ++i)
        {
            ExpressionType data = cfgMgr.ExpressionTypeManager[i];
            ExpressionList_.Add(data);
        }

        // Runs after the tables above are filled, so anything it reads back from this manager is
        // already present; guides and the two dictionaries below are filled only after it.
        GameConfig.Instance.InitGameConfig();

        for (int i = 0; i < cfgMgr.GuideManager.Count; ++i )
        {
            Guide guide = cfgMgr.GuideManager[i];
            Player.Instance.GuideDataMgr.AddGuidCongifData(guide);
        }
        for (int i = 0; i < cfgMgr.PvpRankRewardTypeManager.Count; ++i)
        {
            PvpRankRewardType rankRewardCfg = cfgMgr.PvpRankRewardTypeManager[i];
            // Unlike the Hashtables above, these dictionaries keep the first row for a repeated
            // TypeID and skip later ones.
            if (!PvpRankRewardTypeCfgDict.ContainsKey(rankRewardCfg.TypeID))
            {
                PvpRankRewardTypeCfgDict.Add(rankRewardCfg.TypeID, rankRewardCfg);
            }
        }
        for (int i = 0; i < cfgMgr.MailTypeManager.Count; ++i)
        {
            MailType mailCfg = cfgMgr.MailTypeManager[i];
            if (!MailTypeCfgDict.ContainsKey(mailCfg.TypeID))
            {
                MailTypeCfgDict.Add(mailCfg.TypeID, mailCfg);
            }
        }
    }

    public GameConfiguration QueryGameConfiguration(int nID)
    {
        if (GameConfigMgr_.ContainsKey(nID))
            return GameConfigMgr_[nID] as GameConfiguration;
        return null;
    }

    public TaskDailyType QueryTaskDailyType(int nID)
    {
        if (TaskDailyMgr_.ContainsKey(nID))
            return TaskDailyMgr_[nID] as TaskDailyType;
        return null;
    }
    
    public TaskAchievementType QueryTaskAchievementType(int nID)
    {
        if (TaskAchievementMgr_.ContainsKey(nID))
            return TaskAchievementMgr_[nID] as TaskAchievementType;
        return null;
    }

    public ItemType GetItemType(int id)
    {
        if (!ItemTypeMgr.ContainsKey(id))
        {
            return null;
        }

        ItemType data = ItemTypeMgr[id] as ItemType;
        return data;
    }
		
		/// <summary>
		/// Uses a direct cast rather than as, so a stored value of another type would throw
		/// InvalidCastException instead of returning null.
		/// </summary>
		public CommodityType GetCommodityType( int typeID )
	{
		if ( !CommodityTypeMgr_.ContainsKey( typeID ) )
					{
			return null;
        }
				CommodityType data = ( CommodityType )CommodityTypeMgr_[ typeID ];
				return data;
    }

    /// <summary>
    /// times is 1-based: times 1 returns element 0, and times equal to Count returns the last
    /// element. Larger values log an error and return null, and values below 1 make the List
    /// indexer throw ArgumentOutOfRangeException.
    /// </summary>
    public SignInReward QuerySignInReward(int times)
    {
        if (times <= SignInRewardMgr_.Count)
        {
            return SignInRewardMgr_[times - 1];
        }
        GameLog.LogError("没找到次数, times:" + times);
        return null;
    }

    /// <summary>
    /// Returns the stored list itself, so a caller that modifies it changes the configuration
    /// everyone else sees.
    /// </summary>
    public List<RoleType> GetRoleTypeList()
    {
        return RoleTypeDataList_;
    }

    public List<ExpressionType> GetExpressionList()
    {
        return ExpressionList_;
    }
    
    /// <summary>
    /// Scans the list in order and returns the first entry whose ID matches, or null if none does.
    /// </summary>
    public ExpressionType QueryExpression(int expressionID)
    {
        for (int i = 0; i < ExpressionList_.Count; ++i)
        {
            ExpressionType data = ExpressionList_[i];
            if (data.ID == expressionID)
            {
                return data;
            }
        }
        return null;
    }

    /// <summary>
    /// The key is a win count; a count with no configured row gives null.
    /// </summary>
    public PvpActivityRewardType QueryPvpActivityRewardType(int nWinCount)
    {
        if (!PvpPracticeRewardMgr_.ContainsKey(nWinCount))
            return null;
        return PvpPracticeRewardMgr_[nWinCount] as PvpActivityRewardType;
    }

    public PveSimType QueryPveSimType(int difficulty)
    {
        if (!PveSimMgr_.ContainsKey(difficulty))
            return null;
        return PveSimMgr_[difficulty] as PveSimType;
    }

    /// <summary>
    /// 重新加载副本配置
    /// </summary>
    public void ReloadPveStageData()
    {
        // Reads the current cfgMgr and appends every stage row each time it runs; the target
        // manager is not cleared here.
        for (int i = 0; i < cfgMgr.PveStageTypeManager.Count; ++i)
        {
            PveStageType data = cfgMgr.PveStageTypeManager[i];
            PveStageData pdata = new PveStageData(data);
            PveStageDataManager.Instance.Add(pdata);
        }
    }

    /// <summary>
    /// 重新加载剧情
    /// </summary>
    public void ReloadStoryData()
    {
        // Stage-level rows are added before dialogue rows, both to the same story manager.
        for (int i = 0; i < cfgMgr.StoryStageLevTypeManager.Count; ++i)
        {
            StoryStageLevType st = cfgMgr.StoryStageLevTypeManager[i];
            StoryStageLevData ssd = new StoryStageLevData(st);
            StoryManager.Instance.Add(ssd);
        }

        for (int i = 0; i < cfgMgr.StoryDialogueTypeManager.Count; ++i)
        {
            StoryDialogueType sd = cfgMgr.StoryDialogueTypeManager[i];
            StoryDialogueData std = new StoryDialogueData(sd);
            StoryManager.Instance.Add(std);
        }
    }

    public List<PvpRankRewardType> QueryPvpRankRewardTypeList()
    {
        // Returns a fresh copy that callers may change freely; its order follows Dictionary
        // enumeration, which has no documented order.
        return new List<PvpRankRewardType>(PvpRankRewardTypeCfgDict.Values);
    }

    public pb.MailType QueryMailTypeByID(int id)
    {
        if (MailTypeCfgDict.ContainsKey(id))
        {
            return MailTypeCfgDict[id];
        }
        return null;
    }
}
