/*
 * Keeps the player's PVP practice results per stage, along with the server's turn timing, and
 * turns them into counts, state checks and a countdown tip. PvpPracticeData wraps one server
 * record. PvpPracticeManager stores these records by stage ID and takes its timing fields, all in
 * seconds, from UpdatePracticeManager. Until that config arrives, the timing fields and the stage
 * limit are zero, so IsOver returns true and IsOpen checks against a zero-length window.
 */
using UnityEngine;
using System.Collections.Generic;

public class PvpPracticeData
{
    private int StageID_;
    private bool IsWin_;
    public PvpPracticeData(pb.PvpPracticeInfo info)
    {
        StageID_ = info.StageID;
        IsWin_ = info.IsWin;
    }
    public int GetStageID()
    {
        return StageID_;
    }
    public bool IsWin()
    {
        return IsWin_;
    }
}
public class PracticeTime
{
    public int Year;
    public int Month;
    public int Day;
    public int Hour;
    public int Min;
    public int Sec;
    public PracticeTime()
    {

    }
    /// <summary>
    /// Expects six numeric parts separated by '-', ',', ':' or space, as in year-month-day
    /// hour:min:sec. Any other count logs an error and leaves the fields unchanged, and two
    /// separators in a row produce an empty part that changes the count.
    /// </summary>
    public void Init(string strTime)
    {
        char[] flags = {'-', ',', ':',' '};
        string[] set = strTime.Split(flags);
        if (set.Length != 6)
        {
            GameLog.LogError("时间[" + strTime + "]格式错误");
        }
        else
        {
            // Convert.ToInt32 throws if a part is not a number.
            Year = System.Convert.ToInt32(set[0]);
            Month = System.Convert.ToInt32(set[1]);
            Day = System.Convert.ToInt32(set[2]);
            Hour = System.Convert.ToInt32(set[3]);
            Min = System.Convert.ToInt32(set[4]);
            Sec = System.Convert.ToInt32(set[5]);
        }
    }
}
public class PracticeTimeData
{
    public e_PracticeTimeTip TipType;
    public string Tip;
    public PracticeTimeData()
    {

    }
}
public class PvpPracticeManager
{
    private long CurTurnStartTick_;
    private long CurTurnEndTick_;
    private int CycleHour_;
    private int CDHour_;
    private int StageLimit_;
    Dictionary<int, PvpPracticeData> MapData_ = new Dictionary<int, PvpPracticeData>();
    public PvpPracticeManager()
    {

    }
    public void UpdatePracticeManager(pb.GS2CPvpPracticeConfig config)
    {
        CurTurnStartTick_ = config.CurTurnStartTick;
        CurTurnEndTick_ = config.CurTurnEndTick;
        CycleHour_ = config.CycleHour;
        CDHour_ = config.CDHour;
        StageLimit_ = config.StageLimit;

    }
    /// <summary>
    /// The first record for a stage is kept; later ones with the same stage ID are ignored until
    /// ClearData.
    /// </summary>
    public void AddPracticeData(PvpPracticeData data)
    {
        int stageID = data.GetStageID();
        if (!MapData_.ContainsKey(stageID))
        {
            MapData_.Add(stageID, data);
        }
    }
    public PvpPracticeData QueryPvpPracticeData(int stageID)
    {
        if (MapData_.ContainsKey(stageID))
        {
            return MapData_[stageID];
        }
        return null;
    }
    public List<PvpPracticeData> GetDataList()
    {
        return new List<PvpPracticeData>(MapData_.Values);
    }
    public void ClearData()
    {
        MapData_.Clear();
    }
    public int GetWinCount()
    {
        List<PvpPracticeData> list = new List<PvpPracticeData>(MapData_.Values);
        int winCount = 0;
        for (int i = 0; i < list.Count; i++)
        {
            PvpPracticeData each = list[i];
            if (each.IsWin())
            {
                winCount++;
            }
        }
        return winCount;
    }
    public int GetFailCount()
    {
        int failCount = 0;
        List<PvpPracticeData> list = new List<PvpPracticeData>(MapData_.Values);
        for (int i = 0; i < list.Count; i++)
        {
            PvpPracticeData each = list[i];
            if (!each.IsWin())
            {
                failCount++;
            }
        }
        return failCount;
    }
    /// <summary>
    /// Finished once the number of recorded stages reaches StageLimit_, for example 3 records with
    /// a limit of 3.
    /// </summary>
    public bool IsOver()
    {
        return MapData_.Count >= StageLimit_;
    }
    /// <summary>
    /// Open from the turn start through CycleHour_ hours later, with both ends included; with
    /// CycleHour_ at 2 the window is 7200 seconds.
    /// </summary>
    public bool IsOpen()
    {
        long curTick = GameLogic.Instance.GetCurTick();
        if (curTick >= CurTurnStartTick_ && curTick <= CurTurnStartTick_ + CycleHour_*3600)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Returns true when no stages are recorded.
    /// </summary>
    public bool IsAllWin()
    {
        List<PvpPracticeData> list = new List<PvpPracticeData>(MapData_.Values);
        for (int i = 0; i < list.Count; i++)
        {
            PvpPracticeData each = list[i];
            if (!each.IsWin())
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Has three phases. Before the turn starts it counts down to the start; during the open window
    /// it counts down to the window's end; between the window's end and CurTurnEndTick_ it counts
    /// down to the turn end. After that it returns empty.
    /// </summary>
    public string GetPracticeTip()
    {
        long curTick = GameLogic.Instance.GetCurTick();
        long maxStartTick = CurTurnStartTick_ + CycleHour_*3600;
        if (curTick < CurTurnStartTick_ )
        {
            return EnvVariablesMgr.Instance.GetGameString(1039) + GetCountDown(curTick, CurTurnStartTick_);
        }
        else if (curTick >= CurTurnStartTick_ && curTick <= maxStartTick)
        {
            return EnvVariablesMgr.Instance.GetGameString(1040) + GetCountDown(curTick, maxStartTick);
        }
        else if (curTick > maxStartTick && curTick <= CurTurnEndTick_ )
        {
            return EnvVariablesMgr.Instance.GetGameString(1039) + GetCountDown(curTick, CurTurnEndTick_);
        }
        return string.Empty;
    }
    private string GetCountDown(long startTick, long endTick)
    {
        // Multiplying by 10,000,000 turns the difference in seconds into TimeSpan's 100-nanosecond
        // ticks, so TotalSeconds gives the seconds back.
        System.TimeSpan tsCurTick = new System.TimeSpan(100*100000*(endTick-startTick));
        int totalSeconds = (int)tsCurTick.TotalSeconds;
        if (totalSeconds < 0)
        {
            return string.Empty;
        }
        // Splits the seconds into days, hours, minutes and seconds; 90061 becomes 1 day, 1 hour, 1
        // minute and 1 second, which uses the day-and-hour format.
        int day = totalSeconds / 60 / 60 / 24;
        int hour = (totalSeconds - day * 60 * 60 * 24) / 60 / 60;
        int min = (totalSeconds - day * 60 * 60 * 24 - hour * 60 * 60) / 60;
        int sec = (totalSeconds - day * 60 * 60 * 24 - hour * 60 * 60 - min * 60);

        // With at least a day left, only days and hours are shown, and hours are left out when
        // zero; otherwise hours, minutes and seconds are shown.
        if (day > 0)
        {
            if (hour > 0)
            {
                return string.Format(EnvVariablesMgr.Instance.GetGameString(1041), day, hour);
            }
            return string.Format(EnvVariablesMgr.Instance.GetGameString(1042), day);
        }

        return string.Format(EnvVariablesMgr.Instance.GetGameString(1043), hour, min, sec);
    }
}
