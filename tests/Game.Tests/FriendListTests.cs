/*
 * Drives FriendDataMgr directly, with no UI or server, to check how friend and request lists merge
 * a repeated OID, order their entries and drop removed ones. Friend and Request build entries that
 * fill only the fields the assertions read.
 */
using System.Collections.Generic;
using pb;
using Xunit;

public class FriendListTests
{
    static FriendPlayerBaseInfo Friend(string oid, string name, bool online, int lev)
    {
        return new FriendPlayerBaseInfo { OID = oid, Name = name, IsOnline = online, Lev = lev };
    }

    [Fact]
    public void FriendsAreUpsertedByOidAndSortedOnlineFirstThenByLevel()
    {
        FriendDataMgr mgr = new FriendDataMgr();
        mgr.AddFriend(new List<FriendPlayerBaseInfo> { Friend("a", "Ann", false, 9), Friend("b", "Bob", true, 2), Friend("c", "Cy", true, 5) });
        mgr.GetFriendDataByOID("a").LimiteRequestFight_ = true;
        // Re-sending "a" as online at level 1 must update the existing entry: the order c, b, a
        // puts online friends first, higher level first (5 before 2), and the flag set on "a"
        // before the update is still there.
        mgr.AddFriend(new List<FriendPlayerBaseInfo> { Friend("a", "Ann", true, 1) });

        Assert.Equal(new[] { "c", "b", "a" }, mgr.FriendList_.ConvertAll(f => f.Data_.OID));
        Assert.True(mgr.GetFriendDataByOID("a").LimiteRequestFight_);
        Assert.True(mgr.IsInSelfFriendList("Bob"));

        // "zz" is not in the list; its removal must be ignored while "b" is removed.
        mgr.RemoveFriend(new List<string> { "b", "zz" });
        Assert.Null(mgr.GetFriendDataByOID("b"));
        Assert.False(mgr.IsInSelfFriendList("Bob"));
        Assert.Equal(2, mgr.FriendList_.Count);
    }

    [Fact]
    public void RequestsAreUpsertedByOidNewestFirst()
    {
        FriendDataMgr mgr = new FriendDataMgr();
        mgr.AddRequestFriend(new List<RequestSelfPlayerBaseInfo> { Request("a", 100), Request("b", 300), Request("c", 200) });
        // Re-sending "a" with tick 400 moves it ahead of b (300) and c (200) and keeps the count
        // at three.
        mgr.AddRequestFriend(new List<RequestSelfPlayerBaseInfo> { Request("a", 400) });
        Assert.Equal(new[] { "a", "b", "c" }, mgr.RequestFriendList_.ConvertAll(r => r.OID));

        mgr.RemoveRequestFriend(new List<string> { "b", "zz" });
        Assert.Equal(new[] { "a", "c" }, mgr.RequestFriendList_.ConvertAll(r => r.OID));
    }

    static RequestSelfPlayerBaseInfo Request(string oid, long tick)
    {
        return new RequestSelfPlayerBaseInfo { OID = oid, Name = oid, RequestTick = tick };
    }
}
