using System.Collections.Generic;
using pb;

/// <summary>
/// One mail of the mailbox, kept as the server's MailBaseInfo. The panels hold the same object as
/// the manager, so a flag set by a panel is seen by the list and by the home-screen tip.
/// </summary>
public class MailData
{
    private MailBaseInfo Info_;

    public MailData(MailBaseInfo info)
    {
        Info_ = info;
    }

    public string GetOID()
    {
        return Info_.MailOID;
    }
    public string GetTopic()
    {
        return Info_.Topic;
    }
    public string GetContent()
    {
        return Info_.Content;
    }
    public string GetSenderName()
    {
        return Info_.SenderName;
    }
    // Whole seconds since 1970-01-01 (see MailPanel.GetDate).
    public long GetSendTick()
    {
        return Info_.SendTick;
    }
    public int GetMailType()
    {
        return (int)Info_.MailType;
    }
    public bool IsRead()
    {
        return Info_.ReadFlag;
    }
    public void SetReadFlag(bool read)
    {
        Info_.ReadFlag = read;
    }
    public bool IsReceiveReward()
    {
        return Info_.ReceiveRewardFlag;
    }
    public void SetReceiveRewardFlag(bool received)
    {
        Info_.ReceiveRewardFlag = received;
    }
    public int GetRewardMoney()
    {
        return Info_.Money;
    }
    public int GetReardExp()
    {
        return Info_.Exp;
    }
    /// <summary>
    /// One ItemData per attached item, with its count; an item with no type config is logged and
    /// left out.
    /// </summary>
    public List<ItemData> GetRewardItemList()
    {
        List<ItemData> result = new List<ItemData>();
        for (int i = 0; i < Info_.ItemList.Count; ++i)
        {
            ItemType typeRef = DataConfigMgr.Instance.GetItemType(Info_.ItemList[i].TypeID);
            if (typeRef == null)
            {
                GameLog.LogError("Mail appendix item has no config->item[" + Info_.ItemList[i].TypeID + "]");
                continue;
            }
            ItemData item = new ItemData(typeRef);
            item.SetCount(Info_.ItemList[i].Num);
            result.Add(item);
        }
        return result;
    }
    // Money, exp or items are attached.
    public bool HasAppendix()
    {
        return Info_.Money > 0 || Info_.Exp > 0 || Info_.ItemList.Count > 0;
    }
    /// <summary>
    /// A mail is done with, and may be deleted, once it is read and its appendix, if any, taken.
    /// </summary>
    public bool IsCanDelete()
    {
        return IsRead() && (!HasAppendix() || IsReceiveReward());
    }
}

/// <summary>
/// The player's mailbox (Player.MailDataMgr), filled from the server's mail list and new-mail
/// pushes, one MailData per mail OID.
/// </summary>
public class MailDataManager
{
    private List<MailData> DataList_ = new List<MailData>();

    /// <summary>
    /// A mail already held under the same OID is replaced. A new mail goes to the front of the
    /// list, a listed one to the back.
    /// </summary>
    public void Add(MailBaseInfo info, bool isNew)
    {
        DataList_.RemoveAll(data => data.GetOID() == info.MailOID);
        if (isNew)
        {
            DataList_.Insert(0, new MailData(info));
        }
        else
        {
            DataList_.Add(new MailData(info));
        }
    }

    public void AddList(List<MailBaseInfo> list)
    {
        for (int i = 0; i < list.Count; ++i)
        {
            Add(list[i], false);
        }
    }

    public void RemoveList(List<string> oidList)
    {
        DataList_.RemoveAll(data => oidList.Contains(data.GetOID()));
    }

    public void ClearAllMailData()
    {
        DataList_.Clear();
    }

    /// <summary>
    /// Sets the mail's reward flag to the server's answer, which undoes the flag MailReadPanel
    /// set in advance when the server refused.
    /// </summary>
    public void GetAppendixResult(GS2CReceiveAppendixRet msg)
    {
        for (int i = 0; i < DataList_.Count; ++i)
        {
            if (DataList_[i].GetOID() == msg.mailOID)
            {
                DataList_[i].SetReceiveRewardFlag(msg.RevFlag);
            }
        }
    }

    /// <summary>
    /// MAILTYPE.ALL returns the manager's own list (MailPanel sorts it in place); any other type
    /// returns a new list of the mails of that type.
    /// </summary>
    public List<MailData> GetMailDataList(MAILTYPE type)
    {
        if (type == MAILTYPE.ALL)
        {
            return DataList_;
        }
        return DataList_.FindAll(data => data.GetMailType() == (int)type);
    }

    // True while some mail is unread or has an appendix not yet taken (the home-screen mail tip).
    public bool HasNewData()
    {
        return DataList_.Exists(data => !data.IsCanDelete());
    }
}
