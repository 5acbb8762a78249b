/*
 * Keeps the client-side friend list and pending friend-request list, both keyed by the OID string.
 * Add methods update entries whose OID is already present, append new ones and then re-sort;
 * Remove methods drop the first match for each OID and also re-sort. FriendListCompare orders
 * friends online-first, then by higher level. RequestFriendListCompare puts the newest request
 * first.
 */
using System;
using System.Collections.Generic;
using pb;

public class FriendDataMgr
{
    public List<FriendData> FriendList_ = new List<FriendData>();
    public List<RequestSelfPlayerBaseInfo> RequestFriendList_ = new List<RequestSelfPlayerBaseInfo>();
    /// <summary>
    /// Clear leaves this field unchanged.
    /// </summary>
    public string FightRequestFriendOID_ = null;


    public FriendData GetFriendDataByOID(string oid)
    {
        for (int i = 0; i < FriendList_.Count; i++)
        {
            if (FriendList_[i].Data_.OID == oid)
                return FriendList_[i];
        }
        return null;
    }

    /// <summary>
    /// Each OID removes at most one entry; OIDs not in the list are ignored.
    /// </summary>
    public void RemoveFriend(List<string> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            for (int j = 0; j < FriendList_.Count; j++)
            {
                if (list[i] == FriendList_[j].Data_.OID)
                {
                    FriendList_.RemoveAt(j);
                    break;
                }
            }
        }
        FriendList_.Sort(new FriendListCompare());
    }

    public void AddFriend(List<FriendPlayerBaseInfo> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            bool have = false;
            for (int j = 0; j < FriendList_.Count; j++)
            {
                if (list[i].OID == FriendList_[j].Data_.OID)
                {
                    have = true;
                    // An existing friend gets only its info replaced, so its fight-request limit
                    // flag and start time are kept.
                    FriendList_[j].Data_ = list[i];
                    break;
                }
            }
            if (!have)
            {
                // New friends start with the limit flag off and StartLimitTime_ at today's date.
                FriendData data = new FriendData();
                data.Data_ = list[i];
                data.LimiteRequestFight_ = false;
                FriendList_.Add(data);
            }
        }
        FriendList_.Sort(new FriendListCompare());
    }

    public void RemoveRequestFriend(List<string> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            for (int j = 0; j < RequestFriendList_.Count; j++)
            {
                if (list[i] == RequestFriendList_[j].OID)
                {
                    RequestFriendList_.RemoveAt(j);
                    break;
                }
            }
        }
        RequestFriendList_.Sort(new RequestFriendListCompare());
    }

    public void AddRequestFriend(List<RequestSelfPlayerBaseInfo> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            bool have = false;
            for (int j = 0; j < RequestFriendList_.Count; j++)
            {
                if (list[i].OID == RequestFriendList_[j].OID)
                {
                    have = true;
                    // Request entries are replaced whole, because they hold no extra client-side
                    // state.
                    RequestFriendList_[j] = list[i];
                    break;
                }
            }
            if (!have)
            { 
                RequestFriendList_.Add(list[i]);
            }
        }
        RequestFriendList_.Sort(new RequestFriendListCompare());
    }

    public void Clear()
    {
        FriendList_.Clear();
        RequestFriendList_.Clear();
    }

    /// <summary>
    /// Matches on display name rather than OID, so it returns true if any friend has that name.
    /// </summary>
    public bool IsInSelfFriendList(string name)
    {
        for (int i = 0; i < FriendList_.Count; i++)
        {
            if (FriendList_[i].Data_.Name == name)
            {
                return true;
            }
        }
        return false;
    }

    
}

public class FriendData
{
    public FriendPlayerBaseInfo Data_ = null;
    public bool LimiteRequestFight_ = false;
    /// <summary>
    /// Set to midnight of the local date when the object is constructed.
    /// </summary>
    public DateTime StartLimitTime_ = DateTime.Today;
}

public class FriendListCompare:IComparer<FriendData>
{

    /// <summary>
    /// Swapping data2 and data1 gives descending order: online status first, then level, so at
    /// equal status level 30 sorts before level 12. List.Sort is unstable, so friends that compare
    /// equal may change places between sorts.
    /// </summary>
    public int Compare(FriendData data1, FriendData data2)
    {
       
        int _online = data2.Data_.IsOnline.CompareTo(data1.Data_.IsOnline);
        int _level = data2.Data_.Lev.CompareTo(data1.Data_.Lev);
        if (_online != 0) 
            return _online;
        return _level;
    }
}

public class RequestFriendListCompare : IComparer<RequestSelfPlayerBaseInfo>
{
    public int Compare(RequestSelfPlayerBaseInfo data1, RequestSelfPlayerBaseInfo data2)
    {

        // Descending by RequestTick: a request with tick 9 sorts before one with tick 5.
        int _online = data2.RequestTick.CompareTo(data1.RequestTick);
        return _online;
    }
}
