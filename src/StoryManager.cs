/*
 * Indexes story configuration rows in a process-wide singleton. Stage rows are grouped per stage
 * level ID and dialogue rows per story ID, and each group is held by its own manager, created on
 * the first Add for that ID. Callers fill the maps through the Add overloads and then look groups
 * up by ID; unknown IDs return null. ClearAllData empties both maps. StoryStageLevData wraps one
 * protobuf row and casts its raw position and status fields to enums, while
 * StoryStageLevDataManager keeps one row per story ID and filters rows by appearance position or
 * battle status.
 */
using System.Collections.Generic;

/**
 * 剧情管理类
 */
public class StoryManager
{
    private Dictionary<int, StoryStageLevDataManager> MapStageLevData_ = new Dictionary<int, StoryStageLevDataManager>();
    private Dictionary<int, StoryDialogueDataManager> MapStoryDialogue_ = new Dictionary<int, StoryDialogueDataManager>();
    //单实例
	static public StoryManager Instance = new StoryManager();
	//构造函数
	public StoryManager()
	{
	}
    public void Add(StoryStageLevData data)
    {
        int nStageLevID = data.GetStageLevID();

        // The first row for a stage creates its manager, and later rows go to that same manager,
        // so each stage ID has exactly one manager.
        if (MapStageLevData_.ContainsKey(nStageLevID))
        {
            MapStageLevData_[nStageLevID].Add(data);
        }
        else
        {
            StoryStageLevDataManager mgr = new StoryStageLevDataManager();
            mgr.Add(data);
            MapStageLevData_.Add(nStageLevID, mgr);
        }
    }
    public void Add(StoryDialogueData data)
    {
        int nStoryID = data.GetStoryID();

        if (MapStoryDialogue_.ContainsKey(nStoryID))
        {
            MapStoryDialogue_[nStoryID].Add(data);
        }
        else
        {
            StoryDialogueDataManager mgr = new StoryDialogueDataManager();
            mgr.Add(data);
            MapStoryDialogue_.Add(nStoryID, mgr);
        }
    }

    // 依据stage，查询story的消息管理器
    public StoryStageLevDataManager QueryStoryByStageLevID(int nStageLevID)
    {
        if (MapStageLevData_.ContainsKey(nStageLevID))
        {
            return MapStageLevData_[nStageLevID];
        }

        // Unknown stage IDs yield null rather than an empty manager, so callers must check for
        // null.
        return null;
    }
    // 依据storyID，查询对话管理机
    public StoryDialogueDataManager QueryDialogueByStoryID(int nStoryID)
    {
        if (MapStoryDialogue_.ContainsKey(nStoryID))
        {
            return MapStoryDialogue_[nStoryID];
        }

        return null;
    }

	//清除数据
	public void ClearAllData()
	{
        MapStageLevData_.Clear();
        MapStoryDialogue_.Clear();
	}
};

/**
 * 配置文件中每一行的数据，存储在这个单元中
 */
public class StoryStageLevData
{
    private pb.StoryStageLevType TypeRef_;

    public StoryStageLevData(pb.StoryStageLevType pbData)
    {
        TypeRef_ = pbData;
    }

    public int GetStageLevID()
    {
        return TypeRef_.StageLevID;
    }
    public int GetStoryID()
    {
        return TypeRef_.StoryID;
    }
    public e_StoryAppearPosition GetStoryAppearPosition()
    {
        // The cast does no range check, so a config value outside the enum becomes an unnamed enum
        // value rather than an error.
        return (e_StoryAppearPosition)TypeRef_.AppearPostion;
    }
    public e_StoryBattleStatus GetStoryBattleStatus()
    {
        return (e_StoryBattleStatus)TypeRef_.BattleStatus;
    }
}

/**
 * 服务器发送的每一个关卡的StoryMsg的集合管理器
 */
public class StoryStageLevDataManager
{
    private List<StoryStageLevData> DataList_ = new List<StoryStageLevData>();

    public StoryStageLevDataManager()
    {

    }

    public void Add(StoryStageLevData data)
    {
        // Rows are deduplicated by story ID. A second row with the same story ID is dropped even
        // if its position or status differs, and the first row is kept.
        bool bAlreadyHave = false;

        for (int i = 0; i < DataList_.Count; ++i)
        {
            if (DataList_[i].GetStoryID() == data.GetStoryID())
            {
                bAlreadyHave = true;
                break;
            }
        }

        // 没被add过
        if (bAlreadyHave == false)
        {
            DataList_.Add(data);
        }
    }

    public List<StoryStageLevData> QueryByAppearPosition(e_StoryAppearPosition pos)
    {
        // A new list is built on each call and is empty when nothing matches, so changing it does
        // not affect DataList_.
        List<StoryStageLevData> queryResult = new List<StoryStageLevData>();

        for(int i = 0; i < DataList_.Count; ++i)
        {
            StoryStageLevData data = DataList_[i];

            if (data.GetStoryAppearPosition() == pos)
            {
                queryResult.Add(data);
            }
        }

        return queryResult;
    }

    public List<StoryStageLevData> QueryByBattleStatus(e_StoryBattleStatus status)
    {
        List<StoryStageLevData> queryResult = new List<StoryStageLevData>();

        for(int i = 0; i < DataList_.Count; ++i)
        {
            StoryStageLevData data = DataList_[i];

            // Only rows shown in the battle UI match. A row with the requested status but another
            // position is excluded.
            if (data.GetStoryAppearPosition() == e_StoryAppearPosition.BattleUI
                && data.GetStoryBattleStatus() == status)
            {
                queryResult.Add(data);
            }
        }

        return queryResult;
    }
}
