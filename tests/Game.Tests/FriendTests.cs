/*
 * Plays a signed-in role through the friend panel while a second client, the rival, sends a friend
 * request. The panel's tabs answer requests, search adds a friend, and a friend is blocked,
 * unblocked and deleted. The second test fills the list to its limit on the server before
 * searching. Server-side friendships are read through GameServer.World under its lock rather than
 * through the client's own lists.
 */
using pb;
using UnityEngine;
using Xunit;

[Collection("PlayerLoop")]
public class FriendTests
{
    const string FriendButton = "HomeUI/BasePanel/Center_Anchor/BottomBtnsGrid/Btn_Friend";
    const string Panel = "HomeUI/FriendPanel/Center_Anchor/Background/";
    const string Tab = Panel + "TabBtnContainer/sjTabBtn(Clone)";
    const string List = Panel + "FriendListContainer/sjScrollView(Clone)";

    /// <summary>
    /// Returns the path of the list row whose name label shows the given name, or null when there
    /// is none; the waits below rely on the null.
    /// </summary>
    static string Row(string name)
    {
        return Social.Row(List, "FriendListItem(Clone)", "NameDi/Name", name);
    }

    /// <summary>
    /// Types the name into the search box and clicks add; the caller checks the tip that answers
    /// it.
    /// </summary>
    static void Search(string name)
    {
        Play.Do("type " + Panel + "SearchFriend/Input " + name);
        Play.Do("click " + Panel + "SearchFriend/ButtonAdd");
    }

    /// <summary>
    /// Checks only name's own friend set for other's OID, so Friends(me, x) and Friends(x, me) test
    /// different sides of one friendship.
    /// </summary>
    static bool Friends(string name, string other)
    {
        lock (GameServer.World.Lock)
            return GameServer.World.ByName(name).Friends.Contains(GameServer.World.ByName(other).OID);
    }

    [Fact]
    public void RequestsAreAnsweredAndFriendsSearchedBlockedAndDeleted()
    {
        Social.ToHomePastTutorial("pal1");
        string me = Player.Instance.GetName();
        using Rival rival = new Rival("PalRival");
        rival.Send(MsgDef.C2GSRequestAddFriend, new C2GSRequestAddFriend { BeRequestName = me });
        // Two pending requests: the rival's and one the new role already holds (Lily's, per the
        // comment below).
        Assert.True(Play.Until(() => Player.Instance.FriendDataMgr.RequestFriendList_.Count == 2));
        Assert.NotNull(GameObject.Find(FriendButton + "/Tips"));

        // The requests tab: Lily's request (sent to every new role) refused, the rival's accepted.
        Play.Do("click " + FriendButton);
        Play.Do("click " + Tab + "#2");
        Assert.True(Play.Until(() => Row("Lily") != null));
        Assert.Equal("Refuse", Social.Text(Row("Lily") + "/ButtonSend/Label"));
        Play.Do("click " + Row("Lily") + "/ButtonSend");
        Assert.True(Play.Until(() => Row("Lily") == null));
        // On the requests tab ButtonSend refuses (labelled Refuse) and ButtonFight accepts. Once
        // no request is left pending, the friend button's Tips badge must go away.
        Play.Do("click " + Row("PalRival") + "/ButtonFight");
        Assert.True(Play.Until(() => GameObject.Find(FriendButton + "/Tips") == null));
        // Accepting must also reach the rival, whose first message of this kind names the role as
        // its new friend.
        Assert.Equal(me, rival.Next<GS2CAddFriendPlayerBaseInfo>(MsgDef.GS2CAddFriendPlayerBaseInfo).InfoList[0].Name);
        Assert.False(Friends(me, "Lily"));

        Search("Nobody");
        Assert.True(Social.Shows("No player has that name."));
        Search(me);
        Assert.True(Social.Shows("You cannot add yourself."));
        Search("Oscar");
        Assert.True(Social.Shows("Friend request sent."));

        // Oscar takes requests at once; online friends come first.
        Play.Do("click " + Tab);
        Assert.True(Play.Until(() => Row("Oscar") != null));
        // The unsuffixed clone name is the list's first row, so PalRival, online through the rival
        // client, sorts ahead of Oscar.
        Assert.Equal(List + "/FriendListItem(Clone)", Row("PalRival"));
        Assert.Equal("2/20", Social.Text(Panel + "FriendCount"));
        Assert.True(Friends("Oscar", me));

        // Blocking flips only the blocked friend's button.
        Play.Do("click " + Tab + "#3");
        // On this tab ButtonFight toggles block and unblock for that row only, and ButtonSend asks
        // for confirmation before deleting.
        Play.Do("click " + Row("Oscar") + "/ButtonFight");
        Assert.True(Social.Shows("Friend blocked."));
        Assert.Equal("Unblock", Social.Text(Row("Oscar") + "/ButtonFight/Label"));
        Assert.Equal("Block", Social.Text(Row("PalRival") + "/ButtonFight/Label"));
        Play.Do("click " + Row("Oscar") + "/ButtonFight");
        Assert.True(Social.Shows("Friend unblocked."));
        Assert.Equal("Block", Social.Text(Row("Oscar") + "/ButtonFight/Label"));

        Play.Do("click " + Row("Oscar") + "/ButtonSend");
        Assert.Equal("Delete this friend? [ffff00]Oscar[-]", Social.Text("HomeUI/TipsPanel/Center_Anchor/CheckBox/LbInfo"));
        Play.Do("click HomeUI/TipsPanel/Center_Anchor/CheckBox/BtnEnsure");
        Assert.True(Social.Shows("Friend deleted."));
        Assert.Null(Row("Oscar"));
        Assert.False(Friends("Oscar", me));
    }

    [Fact]
    public void AFullFriendListTakesNoMoreFriends()
    {
        Social.ToHomePastTutorial("pal2");
        string me = Player.Instance.GetName();
        // Twenty friends are made on the server under one hold of the lock, which fills the list
        // to the "20/20" the panel shows once opened.
        lock (GameServer.World.Lock)
            for (int i = 0; i < 20; i++)
            {
                GameServer.Account friend = GameServer.World.NewAccount("sid-pal2friend" + i);
                GameServer.World.CreateRole(friend, "Pal2Friend" + i, "icon_touxianga03", 1);
                GameServer.World.MakeFriends(GameServer.World.ByName(me), friend);
            }
        Play.Do("click " + FriendButton);
        Assert.True(Play.Until(() => Social.Text(Panel + "FriendCount") == "20/20"));

        Play.Do("click " + Tab + "#2");
        // With the list full the search is refused with its own tip, and no friendship with Mia is
        // made.
        Search("Mia");
        Assert.True(Social.Shows("Your friend list is full."));
        Assert.False(Friends(me, "Mia"));
    }
}
