/*
 * Holds the static entry points for tip windows, plus the queues and callbacks they use. MsgBox,
 * CheckBox, Text and the other Show methods open TipsPanel if needed and then call into it. The
 * button callbacks are kept in static fields for TipsPanel to read. Floating texts wait in a list
 * capped at 10 that GetNextText drains in order. Scrolling notices (TipsRollData) get increasing
 * ids in RollText and are handed out one after another by GetNextRollData. Each notice counts as
 * finished once its text is empty, it has played MaxTimes times, or its EndTime has passed.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 滚动数据
/// </summary>
public class TipsRollData
{
    public int Id;              // 数据ID
    public int MaxTimes;        // 最大播放次数
    public int PlayTimes;       // 已播放次数
    private bool IsCanDelete_;  // 是否可删除
    public long EndTime;        // 终止时间
    public string Text;         // 文本

    public TipsRollData()
    {
        Id = 0;
        MaxTimes = 0;
        PlayTimes = 0;
        IsCanDelete_ = false;
        EndTime = 0;
        Text = string.Empty;
    }

    public void Play()
    {
        ++PlayTimes;
    }

    public bool IsDelete()
    {
        // The result is remembered, so once a notice counts as finished it stays finished even if
        // its fields change.
        if (IsCanDelete_)
        {
            return true;
        }

        if (string.IsNullOrEmpty(Text))
        {
            GameLog.Log("收到播放滚动提示, 内容空, 不提示.");
            IsCanDelete_ = true;
            return true;
        }

        // With the default MaxTimes of 0, a notice counts as finished at once.
        if (PlayTimes >= MaxTimes)
        {
            IsCanDelete_ = true;
            return true;
        }

        // EndTime is compared with the number of whole seconds elapsed since this parsed 1970
        // moment in local time.
        TimeSpan timeSpan = DateTime.Now.Subtract(DateTime.Parse("1970/1/1 08:00:00"));
        if (EndTime <= Convert.ToInt64(timeSpan.TotalSeconds))
        {
            IsCanDelete_ = true;
            return true;
        }
        return false;
    }

}

//--------------------------------------------------------------
public class Tips
{
        
    private Tips(){}

    public delegate void EnsureCallBack();
    public delegate void RefuseCallBack();
    //好友对战
    public delegate void FriendFightEnsureCallBack();
    public delegate void FriendFightRefuseCallBack();
    public delegate void FriendFightCancelCallBack();

    public static EnsureCallBack OnBtnEnsureClicked = null;
    public static RefuseCallBack OnBtnRefuseClicked = null;

    public static FriendFightEnsureCallBack OnFriendFightBtnEnsureClicked = null;
    public static FriendFightRefuseCallBack OnFriendFightBtnRefuseClicked = null;
    public static FriendFightCancelCallBack OnFriendFightCancelClicked = null;
    /// <summary>
    /// 提示类型
    /// </summary>
    public enum e_RewardType
    { 
        Normal = 1,
        TaskShow = 2,
        TaskEnsure = 3
    }


    // 文本列表
    private static List<string> TextList = new List<string>();

    //--------------------------------------------------------------
    public static void MsgBox(string info, FriendFightCancelCallBack callback, string btntext)
    {
        if (TipsPanel.Instance == null)
        {
            UIManager.OnShowWindow<TipsPanel>(UIWindowShowMode.Tips);
        }
        // Relies on OnShowWindow having set Instance when the panel was missing.
        TipsPanel.Instance.PlayMsgBox(info, btntext);
        // A box without a callback clears the one of an earlier box.
        OnFriendFightCancelClicked = callback;
    }
    //--------------------------------------------------------------
    /// <summary>
    /// 提示框
    /// </summary>  
    /// <param name="info">提示信息</param>
    /// <param name="okcallBack">确认操作函数</param>
    /// <param name="refusecallBack">取消操作函数</param>    
    public static int CheckBox(string info, EnsureCallBack okcallBack, RefuseCallBack refusecallBack)
    {
        // A callback not given is cleared, so no button runs one of an earlier box.
        OnBtnEnsureClicked = okcallBack;
        OnBtnRefuseClicked = refusecallBack;
        if (TipsPanel.Instance == null)
        {
            UIManager.OnShowWindow<TipsPanel>(UIWindowShowMode.Tips);
        }
        TipsPanel.Instance.PlayCheckBox(info);
        // Always returns 1.
        return 1;
    }
    //--------------------------------------------------------------
    /// <summary>
    /// 飘字提示
    /// </summary>
    public static void Text(string info)
    {
        // 限制10条
        if (TextList.Count >= 10)
        {
            // Texts beyond 10 waiting ones are dropped, not queued.
            return;
        }

        // 插入文本
        TextList.Add(info);

        if (TipsPanel.Instance == null)
        {
            UIManager.OnShowWindow<TipsPanel>(UIWindowShowMode.Tips);
        }
        TipsPanel.Instance.PlayText();
    }

    /// <summary>
    /// 获取下一个要播放的文本
    /// </summary>
    /// <returns></returns>
    public static string GetNextText()
    {
        if (TextList.Count <= 0)
        {
            return string.Empty;
        }
        // First in, first out; an empty queue returns an empty string.
        string text = TextList[0];
        TextList.RemoveAt(0);
        return text;
    }
    //--------------------------------------------------------------
    /// <summary>
    /// 带Icon的飘字提示
    /// </summary>   
    /// <param name="item">物品数据</param>
    /// <param name="info">提示信息</param>
    public static void TextWithIcon (ItemData item, string info)
    {
        // Unlike Text and MsgBox, this calls OnShowWindow every time and then checks Instance.
        UIManager.OnShowWindow<TipsPanel>(UIWindowShowMode.Tips);
        if (TipsPanel.Instance != null)
        {
            TipsPanel.Instance.PlayTextWithIcon(item, info);
        }
    }

    //--------------------------------------------------------------

    public static void ShowTip(params System.Object[] args)
    {
        UIManager.OnShowWindow<TipsPanel>(UIWindowShowMode.Tips);
        if (TipsPanel.Instance != null)
        {
            TipsPanel.Instance.PlayTip(args);
        }
    }

    public static void ShowExitTip()
    {
        UIManager.OnShowWindow<TipsPanel>(UIWindowShowMode.Tips);
        if (TipsPanel.Instance != null)
        {
            TipsPanel.Instance.ShowExitGamePanel();
        }
    }

    #region 滚动提示

    // 自动ID种子
    private static int RollDataIDSeed = 1;

    // 滚动提示数据列表
    private static List<TipsRollData> RollDataList = new List<TipsRollData>();

    // 滚动Index
    private static int RollIndex = 0;

    /// <summary>
    /// 清空
    /// </summary>
    public static void CleanRollData()
    {
        List<TipsRollData> rollDataList = GetTipsRollDataList();
        for (int i = 0; i < rollDataList.Count; ++i)
        {
            // Removing shifts later items down, so i is stepped back to check the item that took
            // this place.
            if (rollDataList[i].IsDelete())
            {
                rollDataList.Remove(rollDataList[i]);
                --i;
            }
        }
    }

    /// <summary>
    /// 获取下一个滚动提示数据
    /// </summary>
    /// <returns></returns>
    public static TipsRollData GetNextRollData()
    {
        List<TipsRollData> rollDataList = GetTipsRollDataList();

        for (int i = 0; i < rollDataList.Count; ++i)
        {
            TipsRollData rollData = rollDataList[i];
            // Finished notices are skipped but left in the list; CleanRollData removes them.
            if (rollData.IsDelete())
            {
                continue;
            }

            // Items before RollIndex were already handed out in this pass. E.g. three live items
            // give 0, 1 and 2, and a fourth call returns null and starts the next pass at 0.
            if (i < RollIndex)
            {
                continue;
            }

            RollIndex = i + 1;

            return rollData;
        }

        RollIndex = 0;
        return null;
    }

    /// <summary>
    /// 滚动文字
    /// </summary>
    /// <param name="rollData">滚动提示数据</param>
    public static void RollText(TipsRollData rollData)
    {
        UIManager.OnShowWindow<TipsPanel>(UIWindowShowMode.Tips);

        // The panel is opened even when the notice is rejected here.
        if (rollData.IsDelete())
        {
            return;
        }

        // Ids run from 1 and increase with each accepted notice; rejected notices get no id.
        rollData.Id = RollDataIDSeed++;
        RollDataList.Add(rollData);
    }

    /// <summary>
    /// 获取滚动提示数据
    /// </summary>
    /// <returns></returns>
    public static List<TipsRollData> GetTipsRollDataList()
    {
        // Returns the live list itself, so changes made by callers affect the stored notices.
        return RollDataList;
    }

    #endregion
}
