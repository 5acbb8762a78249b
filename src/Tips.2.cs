/*
 * Keeps static callback hooks that TipsPanel's buttons raise, a FIFO queue of pending floating tip
 * texts, and small helpers. Producers call AddText to queue a text. TipsPanel.PlayTextAnim then
 * takes texts one at a time through GetNextText. Both queue methods lock the list itself, so texts
 * added from other threads are not lost or read twice. m_ListAllMessage turns storage reports into
 * the first applicable full-storage warning.
 */
using UnityEngine;
using System.Collections.Generic;

public delegate void NotifyHandler();
public class Tips
{
    public static NotifyHandler OnComplete;
 
    public static NotifyHandler OnBtnEnsureClicked;
    public static NotifyHandler OnBtnRefuseClicked;
    /// <summary>
    /// 好友确认邀请跟开启,取消前都需要做的动作(例如：关闭匹配面板，并取消正在进行的主动匹配)
    /// </summary>
    public static NotifyHandler OnFriendFightEnsureClicked;
    /// <summary>
    /// 好友确认邀请跟开启,取消前都需要做的动作(例如：关闭匹配面板，并取消正在进行的主动匹配)
    /// 当只能取消时,用该动作
    /// </summary>
    public static NotifyHandler OnFriendFightCancelClicked;

    /// <summary>
    /// Pending texts, oldest at index 0; touch it only while holding a lock on this list.
    /// </summary>
    public static List<string> TipsTextList = new List<string>() { };
    /// <summary>
    /// Returns the first full-storage message in the order cards, equipment, items, or empty when
    /// none applies. Within each type the last matching entry in datas wins. The check is
    /// CurrentValue &gt;= MaxValue.
    /// </summary>
    static public string m_ListAllMessage(GameMessage[] datas)
    {
        string backString = string.Empty;
        // Slots the loop never fills keep these fresh instances, and the messageType test in each
        // check below decides whether a slot counts.
        GameMessage group = new GameMessage();
        GameMessage equip = new GameMessage();
        GameMessage item = new GameMessage();

        // A null datas throws here, while an empty array falls through all checks and returns the
        // empty string.
        foreach (var m in datas)
        {
            if (m.messageType == GameMessage.RETURN_GROUP)
            {
                group = m;
            }
            if (m.messageType == GameMessage.RETURN_EQUIP)
            {
                equip = m;
            }
            if (m.messageType == GameMessage.RETURN_ITEM)
            {
                item = m;
            }
        }

        if (group.messageType == GameMessage.RETURN_GROUP && group.CurrentValue >= group.MaxValue)
        {
            backString = "牌库已满,请先扩容";
            return backString;
        }

        if (equip.messageType == GameMessage.RETURN_EQUIP && equip.CurrentValue >= equip.MaxValue)
        {
            backString = "装备背包已满,请先扩容";
            return backString;
        }
        if (item.messageType == GameMessage.RETURN_ITEM && item.CurrentValue >= item.MaxValue)
        {
            backString = "道具背包已满,请先扩容";
            return backString;
        }


        return backString;
    }



    //在数组里面匹配指定元素
    public static bool containsElement(string[] arr, string target)
    {
        // The array is copied into a list only to use Contains, which matches by string equality,
        // so a null arr throws.
        List<string> list = new List<string>(arr);
        return list.Contains(target);
    }

    public static void AddText(string text)
    {
        lock (TipsTextList)
        {
            TipsTextList.Add(text);
        }
    }

    public static string GetNextText()
    {
        lock (TipsTextList)
        {
            // Returning null on an empty queue is what stops PlayTextAnim's chain of texts.
            if (TipsTextList.Count == 0)
            {
                return null;
            }
            // Oldest text is taken first; RemoveAt(0) shifts the remaining entries down.
            string text = TipsTextList[0];
            TipsTextList.RemoveAt(0);
            return text;
        }
    }
}
