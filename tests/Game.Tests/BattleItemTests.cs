using System;
using System.IO;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using GameServer;
using pb;
using ProtoBuf;
using UnityEngine;
using Xunit;

[Collection("PlayerLoop")]
public class BattleItemTests
{
    const string Background = "HomeUI/BattlePanel/Center_Anchor/Background/";
    const string Bar = Background + "ItemsContainer/ItemsDi/Container/Grid/";
    const string Modes = "HomeUI/BasePanel/Center_Anchor/BattleItemFrame/Container/sjScrollView(Clone)/BattleListItem(Clone)";

    // The path of the bar's icon of an item type, null if there is none.
    static string Icon(int itemType)
    {
        foreach (BattleItemIcon icon in GameObject.Find(Bar).GetComponentsInChildren<BattleItemIcon>())
        {
            if (icon.GetData() != null && icon.GetData().GetTypeID() == itemType)
                return Bar + icon.name;
        }
        return null;
    }

    // The bar's icon of an item type, clicked as the user taps it.
    static string Tap(int itemType)
    {
        string icon = Icon(itemType);
        return icon == null ? "no icon of item " + itemType : Play.Do("click " + icon);
    }

    static bool Shows(string path)
    {
        return Play.Show().Contains(path);
    }

    [Fact]
    public void ItemsAreUsedInPvpOnTheTurnsTheyAreMadeForAndNeverAgainstTheComputer()
    {
        // Against the computer the bar refuses.
        Play.ToHome("pveitems13");
        Play.Do("click " + Modes + "#3"); // Battle the computer
        PlayerLoop.RunFor(1);
        Play.Do("click HomeUI/DifficultySelectPanel/Center_Anchor/Background/Btn_Easy");
        Assert.True(Play.Until(() => BattleActorManager.Instance.GetGameStart()));
        Assert.Equal("", Tap(3));
        Assert.True(ShopTests.Tip("Items cannot be used against the computer."));

        // A ranked battle with a rival holding a first-move item; the user holds a money gain.
        Play.ToHome("items13");
        lock (World.Lock)
            World.BySid("sid-items13").Items[2] = 1;
        Rival rival = new Rival("Rival13");
        lock (World.Lock)
            rival.Account.Items[1] = 1;
        rival.Status(PvpBattleStatus.WaitingForBattle, PvpBattleMode.Mode_1v1_Primary);
        Thread.Sleep(100);
        Play.Do("click " + Modes); // Ranked battle (primary)
        Assert.True(Play.Until(() => GameObject.Find(Bar) != null));
        rival.Status(PvpBattleStatus.ReadyToStart, PvpBattleMode.Mode_1v1_Primary);
        Assert.True(Play.Until(() => BattleActorManager.Instance.GetGameStart()));
        Assert.True(Play.Until(() => Shows(Background + "SelfContainer/IconContainer/HeadIcon/SE_ItemCoinBuff")));
        Assert.True(Shows(Background + "RivalContainer/IconContainer/HeadIcon/SE_ItemOffensiveBuff"));

        // The rival's turn: the time freeze is refused, a rival's frame is frozen.
        Assert.Equal("", Tap(4));
        Assert.True(ShopTests.Tip("This item can only be used in your own turn."));
        // The row of four still scrolls when dragged by the icon just tapped.
        Vector3 first = GameObject.Find(Bar).transform.GetChild(0).localPosition;
        Assert.Equal("", Play.Do("press " + Icon(4)));
        Assert.Equal("", Play.Do("drag " + Icon(4) + " 60 0"));
        PlayerLoop.RunFor(0.1f);
        Assert.Equal("", Play.Do("release " + Icon(4)));
        Assert.True(Play.Until(() => GameObject.Find(Bar).transform.GetChild(0).localPosition != first));
        Assert.Equal("", Tap(6));
        Assert.True(Play.Until(() => Regex.IsMatch(Play.Show(), @"RivalSelectContainer/Container/BoardFrame\(Clone\)(#\d+)?/SE_ItemFrozen")));
        Assert.True(Play.Until(() => Player.Instance.ItemDataMgr.GetItemCount(6) == 0));
        Assert.Equal("no icon of item 6", Tap(6));
        Assert.Equal(1, Player.Instance.ItemDataMgr.GetItemCount(4));

        // The rival passes; the user's turn: the halving is refused, the time freeze stops the clock.
        rival.Send(MsgDef.C2GSPvpAttack, new C2GSPvpAttack { RivalOID = Player.Instance.GetOID(), Faction = 2, SelfScoresData = new BattleScoresData() });
        Assert.True(Play.Until(() => BattleActorManager.Instance.GetCurTurn() == BattleActorManager.Instance.GetSelfCamp()));
        Assert.Equal("", Tap(3));
        Assert.True(ShopTests.Tip("This item can only be used in your opponent's turn."));
        Assert.Equal(2, Player.Instance.ItemDataMgr.GetItemCount(3));
        Assert.Equal("", Tap(4));
        Assert.True(Play.Until(() => Shows(Background + "Countdown/CountdownSlider/SE_ItemPause")));
        Assert.True(Play.Until(() => Player.Instance.ItemDataMgr.GetItemCount(4) == 0));
        PlayerLoop.RunFor(0.5f);
        int left = GameLogic.Instance.GetTurnCountdownSecs();
        Assert.InRange(left, 1, 30);
        Thread.Sleep(1500);
        PlayerLoop.RunFor(1);
        Assert.Equal(left, GameLogic.Instance.GetTurnCountdownSecs());
        rival.Status(PvpBattleStatus.Surrender, PvpBattleMode.Mode_1v1_Primary);
    }
}
