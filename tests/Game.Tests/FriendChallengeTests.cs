/*
 * Drives the friend-battle challenge flow end to end: the game clicks through its friends panel
 * while a Rival protocol client plays the friend, and the server's world is edited under its lock
 * to make the player friends with the rival and with Lily. Fight builds the path of a named
 * friend's fight button, OpenFriends opens the panel and waits for the list, and Challenge sends
 * the manage-friends message from the rival's side. One test runs the cases in order, because each
 * stage leaves state (a refusal cooldown, an open invitation) that the next one expects or clears
 * first.
 */
using pb;
using UnityEngine;
using Xunit;

[Collection("PlayerLoop")]
public class FriendChallengeTests
{
    const string FriendButton = "HomeUI/BasePanel/Center_Anchor/BottomBtnsGrid/Btn_Friend";
    const string Panel = "HomeUI/FriendPanel/Center_Anchor/Background/";
    const string Tips = "HomeUI/TipsPanel/Center_Anchor/";
    /// <summary>
    /// Label text of the incoming-invitation check box; steps poll for it to know the box is up,
    /// and for a null label to know it closed.
    /// </summary>
    const string Invitation = "收到好友对战邀请";

    static string Fight(string name)
    {
        // Social.Row looks under the scroll view for the list item whose NameDi/Name label equals
        // name; the button is that row's ButtonFight child.
        return Social.Row(Panel + "FriendListContainer/sjScrollView(Clone)", "FriendListItem(Clone)", "NameDi/Name", name) + "/ButtonFight";
    }

    static void OpenFriends()
    {
        Play.Do("click " + FriendButton);
        // The list fills after the click, so this waits for Lily's row, which exists once the
        // friendships made in the test are loaded.
        Assert.True(Play.Until(() => Social.Row(Panel + "FriendListContainer/sjScrollView(Clone)", "FriendListItem(Clone)", "NameDi/Name", "Lily") != null));
    }

    static void Challenge(Rival rival, ManageFriendType type)
    {
        // FrindOID carries the game player's OID, so the message the rival sends targets the
        // player under test.
        rival.Send(MsgDef.C2GSProcessManageFriends, new C2GSProcessManageFriends { FrindOID = Player.Instance.GetOID(), ManageType = type });
    }

    [Fact]
    public void ChallengesAreAnsweredAndAnAcceptedOneStartsTheFriendBattle()
    {
        Social.ToHomePastTutorial("duel1");
        string me = Player.Instance.GetOID();
        using Rival rival = new Rival("DuelRival");
        // Friendships are changed under World.Lock, as every edit of the server's world in these
        // tests is, and before OpenFriends so the list already holds both friends.
        lock (GameServer.World.Lock)
        {
            GameServer.World.MakeFriends(GameServer.World.ByOID(me), GameServer.World.ByOID(rival.OID));
            GameServer.World.MakeFriends(GameServer.World.ByOID(me), GameServer.World.ByName("Lily"));
        }
        OpenFriends();

        // Lily has no client.
        Play.Do("click " + Fight("Lily"));
        Assert.True(Social.Shows("Your friend is offline."));

        // The challenge waits for the answer in a box whose button cancels it.
        Play.Do("click " + Fight("DuelRival"));
        // Next reads the rival's next message of that id; its RequestOID shows the challenge came
        // from the game's player.
        Assert.Equal(me, rival.Next<GS2CBattleWithFriendRequest>(MsgDef.GS2CBattleWithFriendRequest).RequestOID);
        Assert.Equal("Challenge sent. Waiting for your friend...", Social.Text(Tips + "MsgBox/LbInfo"));
        Play.Do("click " + Tips + "MsgBox/BtnOK");
        Assert.Equal(me, rival.Next<GS2CCancelBattleWithFriendRequest>(MsgDef.GS2CCancelBattleWithFriendRequest).RequestOID);

        // A challenge left waiting (its box closes itself) is not cancelled by the OK of a box that
        // brings no callback of its own (no practice rival found).
        Play.Do("click " + Panel + "CloseButton");
        OpenFriends();
        Play.Do("click " + Fight("DuelRival"));
        rival.Next<GS2CBattleWithFriendRequest>(MsgDef.GS2CBattleWithFriendRequest);
        // Thirty-one seconds of the player loop let the waiting box close itself; no cancel is
        // sent by that.
        PlayerLoop.RunFor(31);
        Assert.Null(Social.Text(Tips + "MsgBox/LbInfo"));
        Play.Do("click " + Panel + "CloseButton");
        PvpTests.ClickBattleItem(e_BattleListType.PvpPractice);
        Assert.True(Play.Until(() => GameObject.Find(PvpTests.Practice + "Btn_StartPractice") != null));
        Play.Do("click " + PvpTests.Practice + "Btn_StartPractice");
        // Cuts the status tip countdown to a second so the practice search gives up quickly and
        // shows its no-opponent box.
        GameLogic.Instance.ResetStatusTipCountdownSecs(1);
        Assert.True(Play.Until(() => Social.Text(Tips + "MsgBox/LbInfo") == "No opponent was found. Please try again later."));
        Play.Do("click " + Tips + "MsgBox/BtnOK");
        Play.Do("click HomeUI/PvpPracticePanel/Center_Anchor/Background/Btn_Close");
        PlayerLoop.RunFor(1);
        // Take yields null when nothing of that id arrived: the no-opponent box's OK sent no
        // cancel for the challenge still waiting.
        Assert.Null(rival.Take<GS2CCancelBattleWithFriendRequest>(MsgDef.GS2CCancelBattleWithFriendRequest));

        // Refused: a tip, and the friend cannot be challenged again for a while.
        OpenFriends();
        Play.Do("click " + Fight("DuelRival"));
        rival.Next<GS2CBattleWithFriendRequest>(MsgDef.GS2CBattleWithFriendRequest);
        rival.Send(MsgDef.C2GSBattleWithFriendRequestRet, new C2GSBattleWithFriendRequestRet { RequestOID = me, RetCode = C2GSBattleWithFriendRequestRet.RequestRetCode.RefuseBattle });
        Assert.True(Social.Shows("Your friend refused the challenge."));
        Assert.Null(Social.Text(Tips + "MsgBox/LbInfo"));
        // During the refusal cooldown the fight button ignores input, so Play.Do reports it takes
        // no touches instead of clicking.
        Assert.Contains("does not take touches", Play.Do("click " + Fight("DuelRival")));

        // The friend challenges and cancels: the invitation box comes and goes.
        Challenge(rival, ManageFriendType.BattleWithFriend);
        Assert.True(Play.Until(() => Social.Text(Tips + "CheckBox/LbInfo") == Invitation));
        Challenge(rival, ManageFriendType.CancelBattleWithFriend);
        Assert.True(Social.Shows("Your friend cancelled the challenge."));
        Assert.Null(Social.Text(Tips + "CheckBox/LbInfo"));
        // The reply to the rival's own messages is drained here, so the FriendBusy reply read next
        // is the one for the second challenge.
        rival.Next<GS2CProcessManageFriendsRet>(MsgDef.GS2CProcessManageFriendsRet);

        // A challenge while an invitation is on screen is answered busy without asking.
        Challenge(rival, ManageFriendType.BattleWithFriend);
        Assert.True(Play.Until(() => Social.Text(Tips + "CheckBox/LbInfo") == Invitation));
        Challenge(rival, ManageFriendType.BattleWithFriend);
        // The second challenge reaches the game while the first invitation is open, so it is
        // answered FriendBusy with no second box.
        Assert.Equal(ManageFriendRetCode.FriendBusy, rival.Next<GS2CProcessManageFriendsRet>(MsgDef.GS2CProcessManageFriendsRet).RetCode);
        Play.Do("click " + Tips + "CheckBox/BtnRefuse");
        // One second lets the refusal be handled before the accepted case brings up a new
        // invitation.
        PlayerLoop.RunFor(1);

        // Accepted: the friend is told and both sides start the friend battle.
        Challenge(rival, ManageFriendType.BattleWithFriend);
        Assert.True(Play.Until(() => Social.Text(Tips + "CheckBox/LbInfo") == Invitation));
        Play.Do("click " + Tips + "CheckBox/BtnEnsure");
        Assert.Equal(ManageFriendRetCode.Success, rival.Next<GS2CProcessManageFriendsRet>(MsgDef.GS2CProcessManageFriendsRet).RetCode);
        // The rival is told the battle starts in the 1v1 friend mode, and the game opens its own
        // battle panel.
        Assert.Equal(PvpBattleMode.Mode_1v1_WithFriend, rival.Next<GS2CSNotifyStartPvpBattle>(MsgDef.GS2CSNotifyStartPvpBattle).BattleMode);
        Assert.True(Play.Until(() => GameObject.Find("HomeUI/BattlePanel") != null));
    }
}
