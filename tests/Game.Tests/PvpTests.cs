/*
 * Plays PvP battles between the game under test and a Rival client, changing the server's world
 * and config in place where a case needs it. Match is the shared opening: GiveFirstMove arranges
 * for the rival to move first, the game asks for a battle through its UI, the rival sends
 * WaitingForBattle then ReadyToStart in the same mode, and it returns once the rival's Red turn
 * starts. Place makes the player's moves through a UI drag, while Result, Got and Take read what
 * the server sent the rival. Tests that change server config or settings put the old values back
 * in finally blocks so later tests run with the usual ones.
 */
using System.Globalization;
using System.Linq;
using pb;
using UnityEngine;
using Xunit;

// PvP: the game is one side, a raw protocol client (Rival) the other, both against the stand-in
// server in this process.
[Collection("PlayerLoop")]
public class PvpTests
{
    /// <summary>
    /// Root of the battle panel's widgets; scores, names, expressions and buttons are found under
    /// it.
    /// </summary>
    const string Battle = "HomeUI/BattlePanel/Center_Anchor/Background/";

    internal static void ClickBattleItem(e_BattleListType type)
    {
        GameObject list = GameObject.Find("HomeUI/BasePanel/Center_Anchor/BattleItemFrame/Container/sjScrollView(Clone)");
        // First throws when no item of that type is listed, which fails the test at the click.
        list.GetComponentsInChildren<BattleListItem>().First(i => i.GetBattleListType() == type).SendMessage("OnClick");
    }

    static string Text(string path)
    {
        // GameObject.Find returns null for a missing path, so callers that may race the UI wait
        // with Shows before reading.
        return GameObject.Find(path).GetComponent<UILabel>().text;
    }

    /// <summary>The rival moves first: the server gives the first move to the one holding the Hourglass.</summary>
    static void GiveFirstMove(Rival rival)
    {
        // Account is the server's record of the rival, so it is changed under World.Lock like
        // every other edit of the world.
        lock (GameServer.World.Lock)
            rival.Account.Items[1] = 1;
    }

    /// <summary>
    /// The player's move as a user makes it: the piece picked from the own frames, its control
    /// dragged so that the piece's corner cell lies over the board cell, then tapped.
    /// </summary>
    static void Place(e_ShapeType shape, int row, int column)
    {
        // Takes the first frame of the player's own camp holding the shape; clicking it brings up
        // the BoardControl that carries the piece.
        BoardFrame frame = BattleActorManager.Instance.GetBoardFrameList(BattleActorManager.Instance.GetSelfCamp()).First(f => f.GetShapeType() == shape);
        frame.SendMessage("OnClick");
        BoardControl control = Control();
        Transform board = control.transform.parent;
        // Both points are taken into the board's local space: the target cell minus the piece's
        // own cell at (0,0). With the cell at (120, -40) and that corner at (20, 10), the drag is
        // (100, -50), which lands the corner on (row, column).
        Vector3 to = board.InverseTransformPoint(BlockGirdManager.Instance.GetBlock(row, column).transform.position)
            - board.InverseTransformPoint(control.GetBoard().GetBlockByLocalCoordinate(0, 0).transform.position);
        // InvariantCulture writes the offsets with a dot in any culture; an empty answer from
        // Play.Do means the drag was taken.
        Assert.Equal("", Play.Do(string.Format(CultureInfo.InvariantCulture, "drag {0} {1} {2}", PveBoard.Control, to.x, to.y)));
        // One frame lets the drag's end be handled before the control's activeSelf is checked.
        PlayerLoop.Frame();
        // A short drag ends as a tap and already put the piece down.
        if (control.gameObject.activeSelf) Assert.Equal("", Play.Do("click " + PveBoard.Control));
    }

    /// <summary>
    /// A primary battle: the game asks through its battle list, the rival (Red, with the first
    /// move) asks too, both get ready; returns once the rival's first turn starts.
    /// </summary>
    static void Match(Rival rival, PvpBattleMode mode = PvpBattleMode.Mode_1v1_Primary)
    {
        // Must come before both sides are ready, so the server gives the first move to the rival.
        GiveFirstMove(rival);
        // Practice is started from the practice panel's button, so callers open that panel first;
        // other modes use the primary battle item.
        if (mode == PvpBattleMode.Mode_1v1_Practice)
            Play.Do("click " + Practice + "Btn_StartPractice");
        else
            ClickBattleItem(e_BattleListType.PvpPrimary);
        // The rival's statuses must carry the same mode the game asked for, or the two are not
        // matched.
        rival.Status(PvpBattleStatus.WaitingForBattle, mode);
        // Take removes the start notice, so later waits for other messages do not see it.
        Assert.True(Play.Until(() => rival.Take<GS2CSNotifyStartPvpBattle>(MsgDef.GS2CSNotifyStartPvpBattle) != null));
        rival.Status(PvpBattleStatus.ReadyToStart, mode);
        // Red is the rival's camp here, and its StartAttack marks the battle underway with the
        // rival to move.
        Assert.True(Play.Until(() => rival.Got(PvpBattleStatus.StartAttack, PvpCamp.Red)));
    }

    static GS2CNotifyPvpAccount Result(Rival rival)
    {
        GS2CNotifyPvpAccount result = null;
        // The predicate stores what Take returned, so the message that ended the wait is the one
        // returned.
        Assert.True(Play.Until(() => (result = rival.Take<GS2CNotifyPvpAccount>(MsgDef.GS2CNotifyPvpAccount)) != null));
        return result;
    }

    static bool Shows(string path)
    {
        return GameObject.Find(path) != null;
    }

    const string WaitTip = "HomeUI/StatusTipPanel/Center_Anchor/Background/Btn_Bottom";
    const string SelfRank = "HomeUI/RankPanel/Center_Anchor/Background/SelfContainerPanel/RankListItem/";
    internal const string Practice = "HomeUI/PvpPracticePanel/Center_Anchor/Background/Container/";
    const string GrowLevOk = "HomeUI/GrowLevTipPanel/Center_Anchor/Background/Btn_OK";
    const string AccountQuit = "HomeUI/PvpAccountPanel/Center_Anchor/Background/BtnsGrid/Btn_Quit";

    static byte[] Body(object msg)
    {
        // Serializes a message into protobuf bytes, in the form the game's handlers take as a
        // received body, for calling them directly.
        System.IO.MemoryStream body = new System.IO.MemoryStream();
        ProtoBuf.Serializer.NonGeneric.Serialize(body, msg);
        return body.ToArray();
    }

    static BoardControl Control()
    {
        // Includes inactive children, so the single BoardControl is found even while hidden and
        // callers can test activeSelf.
        return GameObject.Find("HomeUI/BattlePanel").GetComponentsInChildren<BoardControl>(true).Single();
    }

    // Senior opens at level 3 (the test tools' exp button levels up) and costs 50 gold; the wait
    // shows the countdown tip with cancel. Its statuses must name the senior mode, or the server
    // takes none of them and the battle never starts.
    [Fact]
    public void RankedBattle()
    {
        Play.ToHome("pvpranked");
        using (Rival rival = new Rival("pvprankedrival"))
        {
            GiveFirstMove(rival);
            // At the starting level the senior item starts no wait, so no countdown tip shows.
            ClickBattleItem(e_BattleListType.PvpSenior);
            Assert.False(Shows(WaitTip));
            // Two presses of the test tools' exp button reach level 3; each level's popup is
            // waited for, given a second and closed.
            for (int lev = 2; lev <= 3; lev++)
            {
                Play.Do("click HomeUI/BasePanel/Center_Anchor/Btn_Test");
                Assert.True(Play.Until(() => Player.Instance.GetLev() == lev && Shows(GrowLevOk)));
                PlayerLoop.RunFor(1);
                Play.Do("click " + GrowLevOk);
            }
            ClickBattleItem(e_BattleListType.PvpSenior);
            // The player waits on the server in senior mode while the rival does not wait yet.
            Assert.True(Play.Until(() => rival.Account.Waiting == 0 && GameServer.World.ByOID(Player.Instance.GetOID()).Waiting == PvpBattleMode.Mode_1v1_Senior));
            // The tip's bottom button cancels the wait; the server clears the player's Waiting.
            Play.Do("click " + WaitTip);
            Assert.True(Play.Until(() => GameServer.World.ByOID(Player.Instance.GetOID()).Waiting == 0));
            Assert.False(Shows(WaitTip));

            // Money is read before the paid battle so the 50 gold cost can be checked once it
            // starts.
            int money = Player.Instance.GetMoney();
            ClickBattleItem(e_BattleListType.PvpSenior);
            Assert.True(Shows(WaitTip));
            rival.Status(PvpBattleStatus.WaitingForBattle, PvpBattleMode.Mode_1v1_Senior);
            // The filter on mode keeps a start notice of any other mode from ending the wait.
            Assert.True(Play.Until(() => rival.Take<GS2CSNotifyStartPvpBattle>(MsgDef.GS2CSNotifyStartPvpBattle, m => m.BattleMode == PvpBattleMode.Mode_1v1_Senior) != null));
            Assert.True(Play.Until(() => Shows(Battle + "RivalContainer/Name/Text") && Player.Instance.GetMoney() == money - 50));
            Assert.Equal("pvprankedrival", Text(Battle + "RivalContainer/Name/Text"));
            rival.Status(PvpBattleStatus.ReadyToStart, PvpBattleMode.Mode_1v1_Senior);
            Assert.True(Play.Until(() => rival.Got(PvpBattleStatus.StartAttack, PvpCamp.Red)));

            // The rival's move: one I1 cell at (4, 4) with a base score of 1, addressed to the
            // game's player.
            C2GSPvpAttack move = new C2GSPvpAttack { RivalOID = Player.Instance.GetOID(), Faction = 2, ShapeType = (int)e_ShapeType.I1, SelfScoresData = new BattleScoresData { BaseScores = 1 } };
            move.BlockList.Add(new BlockData { Row = 4, Column = 4 });
            rival.Send(MsgDef.C2GSPvpAttack, move);
            // The game colours the cell Red and shows the rival's score of 1.
            Assert.True(Play.Until(() => BlockGirdManager.Instance.GetBlock(4, 4).GetCamp() == e_Camp.Red && Text(Battle + "Score/RivalScore") == "1"));
            Assert.True(Play.Until(() => rival.Got(PvpBattleStatus.StartAttack, PvpCamp.Blue)));
            // Half a second lets the game act on its Blue turn before the player places.
            PlayerLoop.RunFor(0.5f);
            Place(e_ShapeType.I1, 9, 9);
            GS2CNotifyRivalPvpAttack relayed = null;
            Assert.True(Play.Until(() => (relayed = rival.Take<GS2CNotifyRivalPvpAttack>(MsgDef.GS2CNotifyRivalPvpAttack)) != null));
            // The server relays the player's piece to the rival with the same shape and cell.
            Assert.Equal(new[] { (int)e_ShapeType.I1, 9, 9 }, new[] { relayed.ShapeType, relayed.BlockList.Single().Row, relayed.BlockList.Single().Column });
            GS2CNotifyPvpScoresData scores = null;
            Assert.True(Play.Until(() => (scores = rival.Take<GS2CNotifyPvpScoresData>(MsgDef.GS2CNotifyPvpScoresData, d => d.Camp == PvpCamp.Blue)) != null));
            // The displayed score is the sum of the three parts the server sent for Blue; it must
            // be above zero.
            int total = scores.ScoresData.BaseScores + scores.ScoresData.ObstructRivalScores + scores.ScoresData.AdditionalRewardScores;
            Assert.True(total > 0 && Play.Until(() => Text(Battle + "Score/SelfScore") == total.ToString()));

            // The rival surrenders, so the server names the game's player winner.
            rival.Status(PvpBattleStatus.Surrender, PvpBattleMode.Mode_1v1_Senior);
            Assert.Equal(Player.Instance.GetOID(), Result(rival).AccountList.Single(a => a.IsWin).OID);
            Assert.True(Play.Until(() => Shows(AccountQuit)));
            Assert.Contains("ResultWord  [sprite font_win]", Play.Show());
            Play.Do("click " + AccountQuit);
            Assert.False(Shows("HomeUI/BattlePanel"));
            Play.Do("click HomeUI/BasePanel/Center_Anchor/BottomBtnsGrid/Btn_Rank");
            Play.Do("click HomeUI/RankPanel/Center_Anchor/Background/Btn_1v1Senior");
            // One senior win shows 20 rank points in the 1v1 senior ranking.
            Assert.True(Play.Until(() => Shows(SelfRank + "RankPoints/Value") && Text(SelfRank + "RankPoints/Value") == "20"));
        }
    }

    [Fact]
    public void EmotesAndSurrender()
    {
        Play.ToHome("pvpemote");
        using (Rival rival = new Rival("pvpemoterival"))
        {
            Match(rival);
            Play.Do("click " + Battle + "SelfContainer/LeftButtons/Btn_Expression");
            PlayerLoop.RunFor(0.5f);
            // The first expression in the list is sent; the server echoes ID 1 to the rival and
            // the player's own bubble shows its text.
            Play.Do("click " + Battle + "SelfContainer/ExpressionContainer/sjScrollView(Clone)/ExpressionItem(Clone)");
            GS2CShowExpressionRet shown = null;
            Assert.True(Play.Until(() => (shown = rival.Take<GS2CShowExpressionRet>(MsgDef.GS2CShowExpressionRet)) != null));
            Assert.Equal(1, shown.ExpressionID);
            Assert.Equal("A friendly smile.", Text(Battle + "SelfContainer/SelfExpression/Text"));
            // The rival sends expression 4 addressed to the player, and the game shows its text in
            // the rival's bubble.
            rival.Send(MsgDef.C2GSShowExpression, new C2GSShowExpression { RivalOID = Player.Instance.GetOID(), ExpressionID = 4 });
            Assert.True(Play.Until(() => Shows(Battle + "RivalContainer/RivalExpression/Text") && Text(Battle + "RivalContainer/RivalExpression/Text") == "So sad."));

            Play.Do("click " + Battle + "SelfContainer/LeftButtons/Btn_Surrender");
            Play.Do("click HomeUI/SurrenderPanel/Center_Anchor/Background/Btn_Ok");
            // Confirming the surrender makes the server report Surrender for Blue, the player's
            // camp, and the rival wins.
            Assert.True(Play.Until(() => rival.Got(PvpBattleStatus.Surrender, PvpCamp.Blue)));
            Assert.True(Result(rival).AccountList.Single(a => a.IsWin).OID == rival.OID);
            Assert.True(Play.Until(() => Shows(AccountQuit)));
            Assert.Contains("ResultWord  [sprite font_lose]", Play.Show());
        }
    }

    [Fact]
    public void QuitBattle()
    {
        Play.ToHome("pvpquit");
        using (Rival rival = new Rival("pvpquitrival"))
        {
            Match(rival);
            // Quitting mid-battle reaches the rival as ExitRoom for Blue and the rival wins.
            Play.Do("click " + Battle + "Btn_Quit");
            Assert.True(Play.Until(() => rival.Got(PvpBattleStatus.ExitRoom, PvpCamp.Blue)));
            Assert.Equal(rival.OID, Result(rival).AccountList.Single(a => a.IsWin).OID);
            PlayerLoop.RunFor(1);
            // After quitting the game goes home without the battle or the result panel.
            Assert.False(Shows("HomeUI/BattlePanel") || Shows("HomeUI/PvpAccountPanel"));
        }
    }

    [Fact]
    public void RivalLeavesOrGoesOffline()
    {
        Play.ToHome("pvpleft");
        using (Rival rival = new Rival("pvpleftrival"))
        {
            Match(rival);
            // The rival leaving makes the game show game string 1027 and then a won result.
            rival.Status(PvpBattleStatus.ExitRoom, PvpBattleMode.Mode_1v1_Primary);
            Assert.True(Play.Until(() => Play.Show().Contains(EnvVariablesMgr.Instance.GetGameString(1027))));
            Assert.True(Play.Until(() => Shows(AccountQuit)));
            Assert.Contains("ResultWord  [sprite font_win]", Play.Show());
            Play.Do("click " + AccountQuit);

            // The second match ends with the using block, which disposes the rival in the middle
            // of the battle.
            Match(rival);
        }
        // The game shows its waiting tip while the server waits for the gone rival.
        Assert.True(Play.Until(() => Shows("HomeUI/StatusTipPanel/Center_Anchor/Background/Tip")));
        Assert.Contains("Title  [\"等待对手\"]", Play.Show());
        int timeOut = GameServer.Config.Game.OfflineTimeOut;
        // Cutting the offline timeout to a second makes the server end the battle soon; the old
        // value is restored in finally.
        GameServer.Config.Game.OfflineTimeOut = 1;
        try
        {
            // The second win brings a level: its popup goes first, the result after it.
            Assert.True(Play.Until(() => Shows(GrowLevOk) && !Shows("HomeUI/StatusTipPanel")));
            // Half a second after the level popup shows, the result panel is still hidden behind
            // it.
            PlayerLoop.RunFor(0.5f);
            Assert.False(Shows(AccountQuit));
            Play.Do("click " + GrowLevOk);
            Assert.True(Play.Until(() => Shows(AccountQuit)));
            Assert.Contains("ResultWord  [sprite font_win]", Play.Show());
        }
        finally
        {
            GameServer.Config.Game.OfflineTimeOut = timeOut;
        }
    }

    // The practice panel's list fills from each practice result; a new round (its config and the
    // cleared list pushed) of a single battle is over after it, and the reward of its wins opens.
    [Fact]
    public void PracticeEvent()
    {
        Play.ToHome("pvppractice");
        using (Rival rival = new Rival("pvppracticerival"))
        {
            ClickBattleItem(e_BattleListType.PvpPractice);
            Assert.True(Play.Until(() => Shows(Practice + "Btn_StartPractice")));
            // A fresh practice panel shows no wins and no Rune01.
            Assert.Equal("0", Text(Practice + "WinCount/Value"));
            Assert.False(Shows(Practice + "Container/Rune01"));
            Match(rival, PvpBattleMode.Mode_1v1_Practice);
            rival.Status(PvpBattleStatus.Surrender, PvpBattleMode.Mode_1v1_Practice);
            Assert.True(Play.Until(() => Shows(AccountQuit)));
            Play.Do("click " + AccountQuit);
            // After one practice win the count reads 1 and Rune01 shows.
            Assert.True(Play.Until(() => Text(Practice + "WinCount/Value") == "1" && Shows(Practice + "Container/Rune01")));

            // A new round of one battle: the server pushes its config and clears the list.
            lock (GameServer.World.Lock)
            {
                int limit = GameServer.World.Seed.Practice.StageLimit;
                // A limit of 1 with the turn reset makes CheckPracticeTurn, called with true,
                // start a round of one battle and push it to the game; the limit is put back right
                // after the call.
                GameServer.World.Seed.Practice.StageLimit = 1;
                GameServer.World.ByOID(Player.Instance.GetOID()).PracticeTurn = 0;
                GameServer.Pvp.CheckPracticeTurn(GameServer.World.ByOID(Player.Instance.GetOID()), true);
                GameServer.World.Seed.Practice.StageLimit = limit;
            }
            // The pushed round clears the list: zero wins and no Rune01.
            Assert.True(Play.Until(() => Text(Practice + "WinCount/Value") == "0" && !Shows(Practice + "Container/Rune01")));
            Match(rival, PvpBattleMode.Mode_1v1_Practice);
            rival.Status(PvpBattleStatus.Surrender, PvpBattleMode.Mode_1v1_Practice);
            Assert.True(Play.Until(() => Shows(AccountQuit)));
            Play.Do("click " + AccountQuit);
            // Winning the single battle of the round opens the practice reward panel with 50
            // money, and the start button is gone.
            Assert.True(Play.Until(() => Shows("HomeUI/PvpPracticeAccountPanel/Center_Anchor/Background/Btn_OK")));
            Assert.Equal("50", Text("HomeUI/PvpPracticeAccountPanel/Center_Anchor/Background/RewardContainer/RewardMoney/Value"));
            Assert.False(Shows(Practice + "Btn_StartPractice"));
        }
    }

    // The server's turn clock cut to a second, with no grace: a turn left unplayed times out and
    // passes to the other camp; the game lets its player move only in its own turn, and draws the
    // rival's moves (its cells, its spent piece, its score).
    [Fact]
    public void TurnsAlternateAndTimeOut()
    {
        Play.ToHome("pvpturns");
        // The turn clock and grace setting are saved first so finally can restore them.
        int countDown = GameServer.Config.Game.AttackCountDown;
        string grace = GameServer.Settings.Get("TurnGraceSeconds");
        // A one-second turn with no grace makes every unplayed turn time out quickly.
        GameServer.Config.Game.AttackCountDown = 1;
        GameServer.Settings.Set("TurnGraceSeconds", "0");
        try
        {
            using (Rival rival = new Rival("pvpturnsrival"))
            {
                Match(rival);
                // During the rival's turn clicking the player's frame does not bring up the
                // control.
                BattleActorManager.Instance.GetBoardFrameList(e_Camp.Blue).First().SendMessage("OnClick");
                Assert.False(Control().gameObject.activeSelf);

                // The rival's Red turn times out, the game shows TimeUp, and the turn passes to
                // Blue.
                Assert.True(Play.Until(() => rival.Got(PvpBattleStatus.AttackTimeout, PvpCamp.Red)));
                Assert.True(Play.Until(() => Shows(Battle + "Countdown/TimeUp")));
                Assert.True(Play.Until(() => rival.Got(PvpBattleStatus.StartAttack, PvpCamp.Blue)));
                // A short wait lets the game enable its own turn before the player places.
                PlayerLoop.RunFor(0.2f);
                Place(e_ShapeType.I1, 9, 9);
                Assert.True(Play.Until(() => rival.Take<GS2CNotifyRivalPvpAttack>(MsgDef.GS2CNotifyRivalPvpAttack) != null));

                Assert.True(Play.Until(() => rival.Got(PvpBattleStatus.StartAttack, PvpCamp.Red)));
                // The rival plays I2 over (4, 4) and (4, 5), scoring 2 base plus 3 reward, so the
                // rival score reads 5.
                C2GSPvpAttack move = new C2GSPvpAttack { RivalOID = Player.Instance.GetOID(), Faction = 2, ShapeType = (int)e_ShapeType.I2, SelfScoresData = new BattleScoresData { BaseScores = 2, AdditionalRewardScores = 3 } };
                move.BlockList.Add(new BlockData { Row = 4, Column = 4 });
                move.BlockList.Add(new BlockData { Row = 4, Column = 5 });
                rival.Send(MsgDef.C2GSPvpAttack, move);
                Assert.True(Play.Until(() => Text(Battle + "Score/RivalScore") == "5"));
                // Only the two played cells turn Red; (4, 6) next to them stays Empty.
                Assert.Equal(new[] { e_Camp.Red, e_Camp.Red, e_Camp.Empty }, new[] { 4, 5, 6 }.Select(c => BlockGirdManager.Instance.GetBlock(4, c).GetCamp()));
                // The spent I2 leaves the Red camp's frames.
                Assert.DoesNotContain(BattleActorManager.Instance.GetBoardFrameList(e_Camp.Red), f => f.GetShapeType() == e_ShapeType.I2);

                // The player's own turn left unplayed: the piece can no longer be put down.
                Assert.True(Play.Until(() => rival.Got(PvpBattleStatus.StartAttack, PvpCamp.Blue)));
                // The player's Blue turn times out with nothing placed.
                Assert.True(Play.Until(() => rival.Got(PvpBattleStatus.AttackTimeout, PvpCamp.Blue)));
                PlayerLoop.RunFor(0.2f);
                BattleActorManager.Instance.GetBoardFrameList(e_Camp.Blue).First().SendMessage("OnClick");
                // After the timeout the frame click no longer brings up the control.
                Assert.False(Control().gameObject.activeSelf);
            }
        }
        finally
        {
            GameServer.Config.Game.AttackCountDown = countDown;
            GameServer.Settings.Set("TurnGraceSeconds", grace);
        }
    }

    // The result rows as the program's handler gets them: the winner first, each row's score the
    // sum of its parts (its detail lists them), the add-friend button only on another player who
    // is no friend yet.
    [Fact]
    public void AccountRows()
    {
        Play.ToHome("pvprows");
        // A start message built by hand and fed to the handler through Body, with no server match;
        // the rival Zed has OID 99.
        GS2CSNotifyStartPvpBattle start = new GS2CSNotifyStartPvpBattle { BattleMode = PvpBattleMode.Mode_1v1_Primary, FirstAttackOID = "99", SelfFaction = 1,
            RedCampStartBlock = new BlockData { Row = 4, Column = 4 }, BlueCampStartBlock = new BlockData { Row = 9, Column = 9 } };
        start.RivalList.Add(new RivalPlayerInfo { OID = "99", Name = "Zed", Lev = 1, HeadIcon = "icon_touxianga02", Faction = 3 });
        PvpMsgHandler.Instance.OnGS2CSNotifyStartPvpBattle(0, Body(start), 0);
        Assert.True(Play.Until(() => Shows(Battle + "RivalContainer/Name/Text")));
        GS2CNotifyPvpAccount msg = new GS2CNotifyPvpAccount { BattleMode = PvpBattleMode.Mode_1v1_Primary, RewardMoney = 20, RewardExp = 30 };
        msg.AccountList.Add(new AccountDetailInfo { OID = Player.Instance.GetOID(), Name = Player.Instance.GetName(), ScoresData = new BattleScoresData { BaseScores = 30, ObstructRivalScores = 5, AdditionalRewardScores = 7 } });
        // Zed is the winner though listed second, so the rows come out winner first.
        msg.AccountList.Add(new AccountDetailInfo { OID = "99", Name = "Zed", IsWin = true, ScoresData = new BattleScoresData { BaseScores = 50 } });
        PvpMsgHandler.Instance.OnGS2CNotifyPvpAccount(0, Body(msg), 0);
        Assert.True(Play.Until(() => Shows(AccountQuit)));
        PvpAccountItem[] rows = GameObject.Find("HomeUI/PvpAccountPanel/Center_Anchor/Background/ResultList/Grid").GetComponentsInChildren<PvpAccountItem>();
        string Row(PvpAccountItem row, string part) => row.transform.FindChild(part).GetComponent<UILabel>().text;
        Assert.Equal(new[] { "Zed", Player.Instance.GetName() }, rows.Select(r => Row(r, "NameContainer/NameDi/Text")));
        // The player's score 42 is 30 + 5 + 7; Zed's 50 is his base alone.
        Assert.Equal(new[] { "50", "42" }, rows.Select(r => Row(r, "Score/Value")));
        // Only Zed's row offers add-friend, being another player and no friend; the player's own
        // row does not.
        Assert.Equal(new[] { true, false }, rows.Select(r => r.transform.FindChild("Btn_AddFriend").gameObject.activeSelf));
        // The faction sprite follows the rival's Faction 3 from the start message.
        Assert.Equal(Player.Instance.GetFactionSpriteNameByType((e_Faction)3), rows[0].transform.FindChild("NameContainer/Faction").GetComponent<UISprite>().spriteName);
        Assert.Equal("20", Text("HomeUI/PvpAccountPanel/Center_Anchor/Background/RewardContainer/RewardMoney/Value"));
        // The player's detail lists 30, 5, 7 and their total 42.
        rows[1].transform.FindChild("Btn_Detail").SendMessage("OnClick");
        Assert.Equal(new[] { "30", "5", "7", "42" }, new[] { "BaseScores", "ObstructRivalScores", "AdditionalRewardScores", "TotalScores" }
            .Select(part => Text("HomeUI/ScoreDetailPanel/Center_Anchor/Background/" + part + "/Value")));
        // The player did not win, so the result word is the lose sprite.
        Assert.Contains("ResultWord  [sprite font_lose]", Play.Show());
    }
}
