/*
 * Holds the player's daily and achievement tasks. Server TaskInfo messages build TaskDailyData or
 * TaskAchievementData, which take progress flags from the message and take name, subtype,
 * parameters and rewards from config looked up by ID. TaskManager routes each kind into its own
 * TaskDataManager, which skips duplicate OIDs and invalid tasks and answers list, count,
 * pending-reward and sort queries. TaskData.Update later refreshes only the server-driven progress
 * fields of an entry. TaskParam parses config parameter strings into integers, of which only the
 * first is read.
 */
using System;
using System.Collections.Generic;

/**
 * 成就任务数据结构
 */
public class TaskAchievementData : TaskData
{
    private pb.TaskAchievementType TypeRef_;

    public TaskAchievementData(pb.TaskInfo info)
        : base()
    {
        TaskType_ = e_TaskType.Achievement;
        OID_ = info.OID;
        ID_ = info.ID;
        IsAccomplish_ = info.IsAccomplish;
        IsReceiveReward_ = info.IsReceiveReward;
        CurProgress_ = info.CurProgress;
        // If the config is missing, the task is marked invalid and the constructor returns early,
        // leaving name, parameters and rewards at their defaults; TaskDataManager.Add then refuses
        // the task.
        TypeRef_ = DataConfigMgr.Instance.QueryTaskAchievementType(ID_);
        if (TypeRef_ == null)
        {
            GameLog.LogError("成就任务[" + ID_ + "]配置有误");
            IsInvalid_ = true;
            return;
        }
        Name_ = TypeRef_.Name;
        Desc_ = TypeRef_.Desc;
        TaskSubType_ = (e_TaskSubType)TypeRef_.Type;
        // GetTotalTimes later reads the first number of the highest-numbered parameter that parsed
        // anything.
        TaskParam1_.Init(TypeRef_.Param1);
        TaskParam2_.Init(TypeRef_.Param2);
        TaskParam3_.Init(TypeRef_.Param3);
        if (TypeRef_.IsShowProgress == 1)
        {
            IsShowProgress_ = true;
        }
        else
        {
            IsShowProgress_ = false;
        }

        if (TypeRef_.IsInvalid == 0)
        {
            IsInvalid_ = false;
        }
        else
        {
            IsInvalid_ = true;
        }
        // Rewards overwrite the default 0 only when positive, so zero or negative config values
        // leave the reward at 0.
        if (TypeRef_.RewardMoney > 0)
        {
            RewardMoney_ = TypeRef_.RewardMoney;
        }
        if (TypeRef_.RewardExp > 0)
        {
            RewardExp_ = TypeRef_.RewardExp;
        }
    }
}
/**
 * 日常任务数据结构
 */
public class TaskDailyData : TaskData
{
    private pb.TaskDailyType TypeRef_;

    public TaskDailyData(pb.TaskInfo info)
        : base()
    {
        TaskType_ = e_TaskType.Daily;
        OID_ = info.OID;
        ID_ = info.ID;
        IsAccomplish_ = info.IsAccomplish;
        IsReceiveReward_ = info.IsReceiveReward;
        CurProgress_ = info.CurProgress;
        // Mirrors the achievement constructor except for the task type, config table and log text,
        // so changes to one usually belong in both.
        TypeRef_ = DataConfigMgr.Instance.QueryTaskDailyType(ID_);
        if (TypeRef_ == null)
        {
            GameLog.LogError("日常任务[" + ID_ + "]配置有误");
            IsInvalid_ = true;
            return;
        }
        Name_ = TypeRef_.Name;
        Desc_ = TypeRef_.Desc;
        TaskSubType_ = (e_TaskSubType)TypeRef_.Type;
        TaskParam1_.Init(TypeRef_.Param1);
        TaskParam2_.Init(TypeRef_.Param2);
        TaskParam3_.Init(TypeRef_.Param3);
        if (TypeRef_.IsShowProgress == 1)
        {
            IsShowProgress_ = true;
        }
        else
        {
            IsShowProgress_ = false;
        }

        if (TypeRef_.IsInvalid == 0)
        {
            IsInvalid_ = false;
        }
        else
        {
            IsInvalid_ = true;
        }
        if (TypeRef_.RewardMoney > 0)
        {
            RewardMoney_ = TypeRef_.RewardMoney;
        }
        if (TypeRef_.RewardExp > 0)
        {
            RewardExp_ = TypeRef_.RewardExp;
        }
    }
}
/**
 * 任务数据基类
 */
public class TaskData
{
    protected string OID_;
    protected int ID_;
    protected int NeedLev_;
    protected string Name_;
    protected string Desc_;
    protected int CurProgress_;
    protected bool IsAccomplish_;
    protected bool IsReceiveReward_;
    protected e_TaskType TaskType_;
    protected e_TaskSubType TaskSubType_;
    protected bool IsShowProgress_;
    protected int RewardMoney_;
    protected int RewardExp_;
    protected int RewardItemID_;
    protected int RewardItemNum_;
    // 无效任务
    protected bool IsInvalid_;
    protected TaskParam TaskParam1_ = new TaskParam();
    protected TaskParam TaskParam2_ = new TaskParam();
    protected TaskParam TaskParam3_ = new TaskParam();
    public TaskData()
    {
    }
    /// <summary>
    /// Refreshes only the fields the server changes over time; OID, ID, config text and rewards
    /// keep their construction values.
    /// </summary>
    public void Update(pb.TaskInfo info)
    {
        IsAccomplish_ = info.IsAccomplish;
        IsReceiveReward_ = info.IsReceiveReward;
        CurProgress_ = info.CurProgress;
    }
    public string GetOID()
    {
        return OID_;
    }
    public int GetID()
    {
        return ID_;
    }
    public int GetNeedLev()
    {
        return NeedLev_;
    }
    public string GetName()
    {
        return Name_;
    }
    public string GetDesc()
    {
        return Desc_;
    }
    public bool IsAccomplish()
    {
        return IsAccomplish_;
    }
    public bool IsReceiveReward()
    {
        return IsReceiveReward_;
    }
    public e_TaskType GetTaskType()
    {
        return TaskType_;
    }
    public e_TaskSubType GetTaskSubType()
    {
        return TaskSubType_;
    }
    public int GetRewardMoney()
    {
        return RewardMoney_;
    }
    public int GetRewardExp()
    {
        return RewardExp_;
    }
    public int GetRewardItemID()
    {
        return RewardItemID_;
    }
    public int GetRewardItemNum()
    {
        return RewardItemNum_;
    }
    public int GetCurProgress()
    {
        return CurProgress_;
    }
    public bool IsShowProgress()
    {
        // Once a task is both accomplished and rewarded, progress is hidden even if config enables
        // it; otherwise the config flag decides.
        if (IsShowProgress_ == true
            && IsAccomplish_ == true
            && IsReceiveReward_ == true)
        {
            return false;
        }
        else
        {
            return IsShowProgress_;
        }
    }
    /// <summary>
    /// The base returns 0 for both scores; TaskDataManager.GetCurScore sums GetCurScore, so only
    /// subclasses that override it add to the total.
    /// </summary>
    public virtual int GetCurScore()
    {
        return 0;
    }
    public virtual int GetAvailableScore()
    {
        return 0;
    }
    public int GetTotalTimes()
    {
        // 有最优先的排序
        if (TaskParam3_.GetParam_1() != INVALID.INT)
        {
            return TaskParam3_.GetParam_1();
        }
        if (TaskParam2_.GetParam_1() != INVALID.INT)
        {
            return TaskParam2_.GetParam_1();
        }

        return TaskParam1_.GetParam_1();
    }
    public bool GetIsInvalid()
    {
        return IsInvalid_;
    }
}
public class TaskDataManager
{
    public TaskDataManager()
    {
    }
    private List<TaskData> DataList_ = new List<TaskData>();
    public void Add(TaskData data)
    {
        // Duplicates are found by OID with a linear scan. A repeated OID keeps the first entry and
        // ignores the new one, and invalid tasks are never stored.
        bool bAlreadyHave = false;
        for (int i = 0; i < DataList_.Count; ++i)
        {
            if (DataList_[i].GetOID() == data.GetOID())
            {
                bAlreadyHave = true;
                break;
            }
        }
        if (bAlreadyHave == false && data.GetIsInvalid() == false)
        {
            DataList_.Add(data);
        }
    }
    public TaskData Query(string oid)
    {
        for (int i = 0; i < DataList_.Count; ++i)
        {
            if (DataList_[i].GetOID() == oid)
            {
                return DataList_[i];
            }
        }
        return null;
    }
    public List<TaskData> GetDataList()
    {
        // Returns the live list, not a copy; ClearAllTaskData clears the tasks through this
        // reference.
        return DataList_;
    }
    public List<TaskData> GetDataWithoutComplete()
    {
        List<TaskData> result = new List<TaskData>();
        for (int i = 0; i < DataList_.Count; ++i)
        {
            // Tasks whose reward has been received are left out, while accomplished but unclaimed
            // tasks stay listed.
            if (DataList_[i].IsReceiveReward() == true)
            {
                continue;
            }
            result.Add(DataList_[i]);
        }
        return result;
    }
    public void Sort()
    {
        // Sorts in place using TaskDataComparer, so the order seen through GetDataList changes
        // too.
        DataList_.Sort(new TaskDataComparer());
    }
    public int GetCurScore()
    {
        int res = 0;
        for (int i = 0; i < DataList_.Count; ++i)
        {
            res += DataList_[i].GetCurScore();
        }
        return res;
    }
    public bool HasNewAccomplishData()
    {
        for (int i = 0; i < DataList_.Count; ++i)
        {
            TaskData data = DataList_[i];
            // Returns true at the first task that is accomplished and whose reward is still
            // unclaimed.
            if (data.IsAccomplish() == false || data.IsReceiveReward() == true)
            {
                continue;
            }
            return true;
        }
        return false;
    }
    public void ClearAllData()
    {
        DataList_.Clear();
    }
    public int GetTotalCount()
    {
        return DataList_.Count;
    }
    public int GetFinishedCount()
    {
        int count = 0;
        for (int i = 0; i < DataList_.Count; ++i)
        {
            TaskData data = DataList_[i];
            // Counts only tasks that are both accomplished and rewarded; accomplished but
            // unclaimed tasks are not counted here.
            if (data.IsAccomplish() == false || data.IsReceiveReward() == false)
            {
                continue;
            }
            count++;
        }
        return count;
    }
}
/**
 * 任务数据存储管理类
 */
public class TaskManager
{
    // 日常任务数据
    private TaskDataManager DailyTaskMgr_ = new TaskDataManager();
    // 成就任务数据
    private TaskDataManager AchievementTaskMgr_ = new TaskDataManager();

    public TaskManager()
    {
    }
    /**
    * @数据存储
    * 增
    */
    public void Add(TaskAchievementData taskData)
    {
        AchievementTaskMgr_.Add(taskData);
    }
    public void Add(TaskDailyData taskData)
    {
        DailyTaskMgr_.Add(taskData);
    }
    /**
     * 查
     */
    public TaskAchievementData QueryAchievementData(string oid)
    {
        // The as cast gives null both for an unknown OID and for an entry of another TaskData
        // type.
        return AchievementTaskMgr_.Query(oid) as TaskAchievementData;
    }
    public TaskDailyData QueryDailyData(string oid)
    {
        return DailyTaskMgr_.Query(oid) as TaskDailyData;
    }
    public List<TaskData> GetDataList(e_TaskType taskType)
    {
        switch (taskType)
        {
            case e_TaskType.Daily:
                // Returns a new filtered list; any task type other than these two gives null.
                return DailyTaskMgr_.GetDataWithoutComplete();
            case e_TaskType.Achievement:
                return AchievementTaskMgr_.GetDataWithoutComplete();
        }
        return null;
    }
    /**
    * @获取数据
    */
    public int GetCurScore()
    {
        // The score comes from daily tasks only; achievements are not counted.
        return DailyTaskMgr_.GetCurScore();
    }
    public void SortTaskList()
    {
        DailyTaskMgr_.Sort();
        AchievementTaskMgr_.Sort();
    }
    public void SortDailyTaskList()
    {
        DailyTaskMgr_.Sort();
    }
    /**
    * 判断成就有无新的
    */
    public bool HasNewAchievementAccomplishData()
    {
        return AchievementTaskMgr_.HasNewAccomplishData();
    }
    /**
    * 判断日常有无新的
    */
    public bool HasNewDailyAccomplishData()
    {
        return DailyTaskMgr_.HasNewAccomplishData();
    }
    /**
    * 清除数据
    */
    public void ClearAllTaskData()
    {
        // Clears both lists through their live references, which has the same effect as calling
        // ClearAllData on each manager.
        DailyTaskMgr_.GetDataList().Clear();
        AchievementTaskMgr_.GetDataList().Clear();
    }
    public void ClearDailyTaskList()
    {
        DailyTaskMgr_.ClearAllData();
    }
    public int GetAchievementTotalCount()
    {
        return AchievementTaskMgr_.GetTotalCount();
    }
    public int GetAchievementFinishedCount()
    {
        return AchievementTaskMgr_.GetFinishedCount();
    }
}
/**
 * 任务表中，参数数据格式：如[合集{参数1,参数2}{参数1}{参数1,参数2}{}]
 * 每一个[]是一个任务数据流程不同，是一个整体，但都不同时保存。目前仅取第一个参数，但需要根据此格式取数据
 */
public class TaskParam
{
    private string StrParam_;
    private List<int> DataList_ = new List<int>();
    public TaskParam()
    {
    }
    public void Init(string str)
    {
        StrParam_ = str;
        DataList_.Clear();
        // Every bracket, brace, parenthesis, comma and space acts as a separator, so the grouping
        // is flattened: "[{3,4}{5}]" yields 3, 4, 5. str must not be null, or Split throws.
        char[] charArray = { '}', ',', '{', ' ', '[', ']', '(', ')' };
        string[] resArray = str.Split(charArray);
        for (int i = 0; i < resArray.Length; ++i)
        {
            if (resArray[i].Length == 0)
            {
                continue;
            }
            // Convert.ToInt32 throws FormatException on any non-numeric token, which stops the
            // parse.
            DataList_.Add(Convert.ToInt32(resArray[i]));
        }
    }
    public int GetParam_1()
    {
        // Input with no numbers yields INVALID.INT after the raw string is logged.
        if (DataList_.Count != 0)
        {
            return DataList_[0];
        }
        GameLog.LogError("任务参数有误[" + StrParam_ + "]");
        return INVALID.INT;
    }
}
