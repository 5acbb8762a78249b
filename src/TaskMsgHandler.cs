/*
 * Keeps Player.Instance.TaskMgr in step with task messages from the game server. Daily and
 * achievement tasks are wrapped in their own data classes, then added, updated by OID, or, for the
 * daily set, replaced as a whole. The list is re-sorted after each change. Task types other than
 * DAILY and ACHIEVEMENT fall through every switch and are ignored. The initial list loads without
 * UI events, while later changes notify TaskPanel and PlayerInfoPanel.
 */
using System.IO;
using ProtoBuf;
using pb;
using dordetec;



public class TaskMsgHandler
{
    static public readonly TaskMsgHandler Instance = new TaskMsgHandler();

    public void OnGS2CInitTaskList(int pid, byte[] msgBuf, int msgSize)
    {
        GameLog.Log("OnGS2CInitTaskList");
        var stream = new MemoryStream(msgBuf);
        var data = Serializer.Deserialize<GS2CInitTaskList>(stream);

        // Tasks are appended to whatever TaskMgr already holds, and sorting runs once after the
        // loop instead of per insert.
        for (int i = 0; i < data.TaskList.Count; ++i )
        {
            TaskInfo taskInfo = data.TaskList[i];
            switch(taskInfo.TaskType)
            {
                case TASKTYPE.DAILY:
                    {
                        TaskDailyData taskData = new TaskDailyData(taskInfo);
                        Player.Instance.TaskMgr.Add(taskData);
                    }
                    break;
                case TASKTYPE.ACHIEVEMENT:
                    {
                        TaskAchievementData taskData = new TaskAchievementData(taskInfo);
                        Player.Instance.TaskMgr.Add(taskData);
                    }
                    break;
            }
        }

        Player.Instance.TaskMgr.SortTaskList();
    }
    
    public void OnGS2CAddTaskList(int pid, byte[] msgBuf, int msgSize)
    {
        GameLog.Log("OnGS2CAddTaskList");
        var stream = new MemoryStream(msgBuf);
        var data = Serializer.Deserialize<GS2CAddTaskList>(stream);

        for (int i = 0; i < data.TaskList.Count; ++i)
        {
            TaskInfo taskInfo = data.TaskList[i];
            switch (taskInfo.TaskType)
            {
                case TASKTYPE.DAILY:
                    {
                        TaskDailyData taskData = new TaskDailyData(taskInfo);
                        Player.Instance.TaskMgr.Add(taskData);
                    }
                    break;
                case TASKTYPE.ACHIEVEMENT:
                    {
                        TaskAchievementData taskData = new TaskAchievementData(taskInfo);
                        Player.Instance.TaskMgr.Add(taskData);
                    }
                    break;
            }
        }

        // Unlike the initial load, additions also refresh TaskPanel and PlayerInfoPanel.
        Player.Instance.TaskMgr.SortTaskList();

        EventDispatcher.TriggerEvent("TaskPanel.ProcUpdateTaskList");
        EventDispatcher.TriggerEvent("PlayerInfoPanel.ProcUpdateUI");
    }

    public void OnGS2CUpdateTaskStatus(int pid, byte[] msgBuf, int msgSize)
    {
        GameLog.Log("OnGS2CUpdateTaskStatus");
        var stream = new MemoryStream(msgBuf);
        var data = Serializer.Deserialize<GS2CUpdateTaskStatus>(stream);

        for (int i = 0; i < data.TaskList.Count; ++i)
        {
            TaskInfo taskInfo = data.TaskList[i];
            switch (taskInfo.TaskType)
            {
                case TASKTYPE.DAILY:
                    {
                        // Lookup is by OID, so a status for a task the client never received is
                        // skipped.
                        TaskDailyData taskData = Player.Instance.TaskMgr.QueryDailyData(taskInfo.OID);
                        if (taskData != null)
                        {
                            taskData.Update(taskInfo);
                        }
                    }
                    break;
                case TASKTYPE.ACHIEVEMENT:
                    {
                        TaskAchievementData taskData = Player.Instance.TaskMgr.QueryAchievementData(taskInfo.OID);
                        if (taskData != null)
                        {
                            taskData.Update(taskInfo);
                        }
                    }
                    break;
            }
        }

        // The whole list is re-sorted once, after all updates in the message are applied.
        Player.Instance.TaskMgr.SortTaskList();

        EventDispatcher.TriggerEvent("TaskPanel.ProcUpdateTaskList");
        EventDispatcher.TriggerEvent("PlayerInfoPanel.ProcUpdateUI");
    }

    public void OnGS2CReceiveTaskRewardRet(int pid, byte[] msgBuf, int msgSize)
    {
        GameLog.Log("OnGS2CReceiveTaskRewardRet");
        var stream = new MemoryStream(msgBuf);
        var data = Serializer.Deserialize<GS2CReceiveTaskRewardRet>(stream);

        // descText stays empty unless money was rewarded: RewardMoney 0 shows no tip, while 50
        // formats game string 1091 or 1092 with 50. Other task types leave it empty as well.
        string descText=string.Empty;
        switch(data.TaskType)
        {
            case TASKTYPE.DAILY:
                {
                    int rewardMoney = data.RewardMoney;
                    if (rewardMoney > 0)
                    {
                        descText = string.Format(EnvVariablesMgr.Instance.GetGameString(1091), rewardMoney);                        
                    }
                }
                break;
            case TASKTYPE.ACHIEVEMENT:
                {
                    int rewardMoney = data.RewardMoney;
                    if (rewardMoney > 0)
                    {
                        descText = string.Format(EnvVariablesMgr.Instance.GetGameString(1092), rewardMoney);
                    }
                }
                break;
        }

        if (descText!=string.Empty)
        {
            Tips.Text(descText);
        }
        EventDispatcher.TriggerEvent("PlayerInfoPanel.ProcUpdateUI");
    }

    public void OnGS2CResetDailyTaskList(int pid, byte[] msgBuf, int msgSize)
    {
        GameLog.Log("OnGS2CResetDailyTaskList");
        var stream = new MemoryStream(msgBuf);
        var data = Serializer.Deserialize<GS2CResetDailyTaskList>(stream);

        // The daily list is cleared first, and then every entry is built as a daily task whatever
        // its TaskType. Only the daily list is re-sorted, and achievements are untouched.
        Player.Instance.TaskMgr.ClearDailyTaskList();
        for (int i = 0; i < data.TaskList.Count; ++i)
        {
            TaskInfo taskInfo = data.TaskList[i];
            TaskDailyData taskData = new TaskDailyData(taskInfo);
            Player.Instance.TaskMgr.Add(taskData);
        }
        Player.Instance.TaskMgr.SortDailyTaskList();
        // Only TaskPanel is notified here, not PlayerInfoPanel.
        EventDispatcher.TriggerEvent("TaskPanel.ProcUpdateTaskList");
    }
}
