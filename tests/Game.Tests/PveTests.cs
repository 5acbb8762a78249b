/*
 * Drives battles against the computer through the game's own UI, the way a player would, and
 * checks the board, scores, rewards, result panels, sharing and stage progress that follow.
 * PveBoard is the shared helper the tests call: MyTurn waits until the player may move, Move finds
 * a legal placement and performs it with clicks, arrow-button turns and a drag, and PlayToTheEnd
 * alternates the two until a result appears. Every step goes through Play.Do commands and
 * PlayerLoop frames, so the order of clicks and waits matters. Each test starts from its own home
 * profile and then walks menus, battle and result panels in sequence.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The player's side of a battle against the computer, played as a user plays it: a piece picked
/// from the frames, turned with the board control's arrow buttons (a tap flips it, circling the
/// pointer a quarter round on one turns it), dragged over its cells and put down by a tap.
/// </summary>
static class PveBoard
{
    /// <summary>
    /// Scene path prefix of the battle panel; the other paths in this file that point into the
    /// battle screen are built from it.
    /// </summary>
    public const string Battle = "HomeUI/BattlePanel/Center_Anchor/Background/";
    /// <summary>
    /// The board control exists only while a piece is picked up, which is what ControlShown and
    /// Move rely on.
    /// </summary>
    public const string Control = Battle + "GirdContainer/ChessBoard/BoardControl(Clone)";
    public const string Result = "HomeUI/PveAccountPanel/Center_Anchor/";
    static BlockGirdManager Grid { get { return BlockGirdManager.Instance; } }

    /// <summary>
    /// The result panel's button grid appears only once the result screen is fully built, so this
    /// marks the battle as over from the player's view.
    /// </summary>
    public static bool Over { get { return GameObject.Find(Result + "Background/BtnsGrid") != null; } }

    /// <summary>
    /// True while a picked piece is still floating on the board, not yet put down.
    /// </summary>
    static bool ControlShown { get { return GameObject.Find(Control) != null; } }

    // The battle panel's own mark that the result is decided (and asked of the server).
    static bool Decided
    {
        get
        {
            // Reads a private field by reflection, so renaming IsGameOver_ in BattlePanel makes
            // GetField return null and this getter throw.
            BattlePanel panel = GameObject.Find("HomeUI/BattlePanel").GetComponent<BattlePanel>();
            return (bool)typeof(BattlePanel).GetField("IsGameOver_", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
        }
    }

    /// <summary>
    /// Waits for the player's turn, false when the battle ends first.
    /// </summary>
    public static bool MyTurn()
    {
        // One frame first, so the state left by the previous move or click is taken up before the
        // condition is checked.
        PlayerLoop.Frame();
        // The player may move when the game has started, the turn is Red, no piece is floating and
        // Red is not out of moves; a decided game also ends the wait, and the assert fails if
        // neither happens within the limit of 60.
        Assert.True(Play.Until(() => Decided || BattleActorManager.Instance.GetGameStart() && BattleActorManager.Instance.GetCurTurn() == e_Camp.Red
            && !ControlShown && !BattleActorManager.Instance.IsSelfGameOver(), 60));
        // Both the player's turn and a decided battle end the wait, so this tells them apart:
        // false means stop playing.
        return !Decided;
    }

    static string Drag(string path, float dx, float dy)
    {
        // Invariant culture keeps the offsets written with a dot as the decimal mark, whatever the
        // machine's locale.
        return Play.Do(string.Format(CultureInfo.InvariantCulture, "drag {0} {1} {2}", path, dx, dy));
    }

    /// <summary>
    /// Puts down the first legal placement the choice accepts (the biggest first) and returns it.
    /// </summary>
    public static BoardData Move(Func<BoardData, bool> choice = null)
    {
        // Only frames still holding a piece are offered; a frame whose piece is used returns null
        // board data.
        List<BoardFrame> frames = BattleActorManager.Instance.GetBoardFrameList(e_Camp.Red).Where(f => f.GetBoardData() != null).ToList();
        // Candidates are filtered by the optional choice and the biggest piece is taken; First
        // throws if no placement passes the filter.
        BoardData move = Grid.GetAllPlaceableBoardData(frames.Select(f => f.GetBoardData()).ToList(), e_Camp.Red, false, false)
            .Where(choice ?? (m => true)).OrderByDescending(m => m.GetSize()).First();
        // The target cells are sorted so they can be compared in order with a sorted, shifted
        // shape below.
        var cells = move.GetPointsList().Select(p => (p.Row, p.Column)).OrderBy(c => c).ToList();
        // The 16 values of way cover every orientation: way / 4 gives 0 to 3 quarter turns, bit 1
        // mirrors the columns and bit 2 mirrors the rows. Several values give the same cells; the
        // first match wins.
        for (int way = 0; way < 16; way++)
        {
            // Starts again from the untransformed shape on each try, so the turns of one way never
            // add onto another.
            var shape = BoardData.CreateBlockShapeData(move.GetShapeType()).GetPointsList().Select(p => (p.Row, p.Column)).ToList();
            // (row, column) becomes (-column, row). With columns on x and rows on y this is a
            // clockwise quarter turn, the same one QuarterTurnClockwise performs on screen.
            for (int turn = 0; turn < way / 4; turn++) shape = shape.Select(p => (-p.Item2, p.Item1)).ToList();
            // Mirroring comes after the turns, in the same order the buttons are pressed below.
            // For example, way 6 is one quarter turn and then a row flip.
            shape = shape.Select(p => ((way & 2) != 0 ? -p.Item1 : p.Item1, (way & 1) != 0 ? -p.Item2 : p.Item2)).OrderBy(c => c).ToList();
            // The offset that lays the shape's smallest cell onto the target's smallest cell; it
            // is also where the piece's local cell (0, 0) lands on the board.
            var anchor = (cells[0].Item1 - shape[0].Item1, cells[0].Item2 - shape[0].Item2);
            // The shape matches only if every cell lands on the target once shifted; otherwise the
            // next orientation is tried.
            if (!shape.Select(p => (p.Item1 + anchor.Item1, p.Item2 + anchor.Item2)).SequenceEqual(cells)) continue;

            // Picks up a frame holding a piece of this shape type, which brings up the board
            // control.
            frames.First(f => f.GetShapeType() == move.GetShapeType()).gameObject.SendMessage("OnClick");
            // Turns come before the flips, matching the order used to build the shape above;
            // swapping them would give a different orientation.
            for (int turn = 0; turn < way / 4; turn++) QuarterTurnClockwise();
            // The left button flips the columns, matching bit 1 of way; an empty reply from
            // Play.Do is taken as success.
            if ((way & 1) != 0) Assert.Equal("", Play.Do("click " + Control + "/Btn_Left"));
            if ((way & 2) != 0) Assert.Equal("", Play.Do("click " + Control + "/Btn_Top"));
            PlayerLoop.Frame();
            // The move is worked out in the chess board's local space, where one cell measures 42
            // units.
            Transform chessBoard = GameObject.Find(Battle + "GirdContainer/ChessBoard").transform;
            // The piece's local cell (0, 0) is the one that must land on the anchor.
            Block pieceAnchor = GameObject.Find(Control).GetComponent<BoardControl>().GetBoard().GetBlockByLocalCoordinate(0, 0);
            // Column goes to x and row goes to y. For an anchor of (4, 4) the target is (168,
            // 168), and the piece's current position is subtracted to get the drag offset.
            Vector3 to = new Vector3(anchor.Item2 * 42, anchor.Item1 * 42, 0) - chessBoard.InverseTransformPoint(pieceAnchor.transform.position);
            Assert.Equal("", Drag(Control, to.x, to.y));
            PlayerLoop.Frame();
            // A short drag ends as a tap and already put the piece down.
            if (ControlShown) Assert.Equal("", Play.Do("click " + Control));
            // Every target cell must now belong to Red, which confirms the piece landed where it
            // was planned.
            Assert.All(cells, c => Assert.Equal(e_Camp.Red, Grid.GetBlock(c.Item1, c.Item2).GetCamp()));
            return move;
        }
        // Reached only when no orientation of the base shape reproduces the placement's cells.
        throw new InvalidOperationException("no turn of the shape fits");
    }

    // Presses the right arrow, circles the pointer a quarter round clockwise, holds and releases.
    static void QuarterTurnClockwise()
    {
        // The right arrow takes a press, a circling drag and a release rather than a tap, because
        // a tap on an arrow flips the piece instead of turning it.
        string button = Control + "/Btn_Right";
        Assert.Equal("", Play.Do("press " + button));
        // The drag deltas are relative, so the first one starts from the button's own local
        // position.
        Vector3 at = GameObject.Find(button).transform.localPosition;
        foreach (double degrees in new[] { 30.0, 60.0, 85.0 })
        {
            // Points on a circle of radius 100 around the parent's origin; the y value is negated,
            // so the pointer moves clockwise from 30° to 85°, just short of a quarter round.
            Vector3 next = new Vector3((float)Math.Cos(degrees * Math.PI / 180), -(float)Math.Sin(degrees * Math.PI / 180), 0) * 100;
            Drag(button, next.x - at.x, next.y - at.y);
            at = next;
            PlayerLoop.Frame();
        }
        // The pointer is held still for a while before release; the sleep keeps the release from
        // coming straight after the last drag.
        System.Threading.Thread.Sleep(250);
        // The release must come after the drag steps, since it is what completes the turn.
        Assert.Equal("", Play.Do("release " + button));
    }

    /// <summary>
    /// Plays the player's moves until the battle ends.
    /// </summary>
    public static void PlayToTheEnd()
    {
        while (MyTurn()) Move();
        // The result background can appear a little after the battle is decided, so it is waited
        // for.
        Assert.True(Play.Until(() => GameObject.Find(Result + "Background") != null, 10));
    }

    public static string Text(string path)
    {
        // Throws if the object or its UILabel is missing, so a wrong path fails the test at this
        // point.
        return GameObject.Find(path).GetComponent<UILabel>().text;
    }
}

/// <summary>
/// Tests in the PlayerLoop collection share the game loop, and xUnit does not run them in parallel
/// with each other.
/// </summary>
[Collection("PlayerLoop")]
public class PveTests
{
    const string Home = "HomeUI/BasePanel/Center_Anchor/";
    const string Difficulty = "HomeUI/DifficultySelectPanel/Center_Anchor/Background/";

    /// <summary>
    /// Opens the home list entry whose title label text equals the given title; First throws if
    /// none matches.
    /// </summary>
    static void OpenBattleList(string title)
    {
        GameObject.Find(Home + "BattleItemFrame").GetComponentsInChildren<BattleListItem>()
            .First(item => item.transform.FindChild("Title/Text").GetComponent<UILabel>().text == title).SendMessage("OnClick");
        PlayerLoop.RunFor(0.5f);
    }

    [Fact]
    public void ABattleAgainstTheComputerIsPlayedThroughTheBoardControlToItsResult()
    {
        // Each test starts from its own named home profile.
        Play.ToHome("pve-sim");
        OpenBattleList("Battle the computer");
        // Medium is refused at this player's level with a tip, and the battle is then started on
        // Easy.
        Play.Do("click " + Difficulty + "Btn_Middle");
        Assert.True(Play.Until(() => Play.Show().Contains("Medium difficulty opens at level 2."), 2));
        Play.Do("click " + Difficulty + "Btn_Easy");
        Assert.True(Play.Until(() => BattleActorManager.Instance.GetGameStart(), 20));
        Assert.Equal("Rookie Bot", PveBoard.Text(PveBoard.Battle + "RivalContainer/Name/Text"));

        // Since Move picks the biggest fitting piece, the opening move must cover cell (4, 4) and
        // scores 50.
        BoardData first = PveBoard.Move();
        Assert.Contains(first.GetPointsList(), c => c.IsEqual(4, 4));
        Assert.Equal("50", PveBoard.Text(PveBoard.Battle + "Score/SelfScore"));
        PveBoard.PlayToTheEnd();

        ScoresData self = BlockGirdManager.Instance.GetScoresData(e_Camp.Red), rival = BlockGirdManager.Instance.GetScoresData(e_Camp.Blue);
        // A tie counts as a win here, matching the win title the result panel shows.
        bool won = self.GetTotalScores() >= rival.GetTotalScores();
        Assert.Equal(won, GameObject.Find(PveBoard.Result + "Background/TitleContainer/win") != null);
        // The winner's row comes first.
        string rows = PveBoard.Result + "Background/ResultList/Grid/PvpAccountItem(Clone)";
        // The winner's row comes first, so the player's row is at index 0 when they won and 1
        // otherwise.
        PvpAccountItem mine = GameObject.Find(PveBoard.Result + "Background/ResultList/Grid").GetComponentsInChildren<PvpAccountItem>()[won ? 0 : 1];
        Assert.Equal(self.GetTotalScores().ToString(), mine.transform.FindChild("Score/Value").GetComponent<UILabel>().text);
        int money = int.Parse(PveBoard.Text(PveBoard.Result + "Background/RewardContainer/RewardMoney/Value"));
        Assert.True(money > 0);
        // The reward is added to the 500 the player starts with.
        Assert.Equal((500 + money).ToString(), PveBoard.Text(Home + "Money/Value"));

        // Sibling rows with the same name are told apart by a "#2" suffix.
        Play.Do("click " + rows + (won ? "" : "#2") + "/Btn_Detail");
        PlayerLoop.RunFor(0.5f);
        string detail = "HomeUI/ScoreDetailPanel/Center_Anchor/Background/";
        Assert.Equal(self.GetObstructsRivalScores().ToString(), PveBoard.Text(detail + "ObstructRivalScores/Value"));
        Assert.Equal(self.GetTotalScores().ToString(), PveBoard.Text(detail + "TotalScores/Value"));
        Play.Do("click " + detail + "Btn_Close");

        Play.Do("click " + PveBoard.Result + "Background/BtnsGrid/Btn_Again");
        // Playing again must clear the board and give Red all 21 pieces back before the next move.
        Assert.True(Play.Until(() => BlockGirdManager.Instance.GetNotEmptyBlock().Count == 0 && BattleActorManager.Instance.GetRemainBoardDataList(e_Camp.Red).Count == 21, 10));
        Assert.Equal("0", PveBoard.Text(PveBoard.Battle + "Score/SelfScore"));
        PveBoard.Move();
        Play.Do("click " + PveBoard.Battle + "SelfContainer/LeftButtons/Btn_Surrender");
        PlayerLoop.RunFor(0.5f);
        Play.Do("click HomeUI/SurrenderPanel/Center_Anchor/Background/Btn_Ok");
        Assert.True(Play.Until(() => GameObject.Find(PveBoard.Result + "Background/BtnsGrid/Btn_Quit") != null, 10));
        Play.Do("click " + PveBoard.Result + "Background/BtnsGrid/Btn_Quit");
        PlayerLoop.RunFor(0.5f);
        // Quitting closes the battle panel entirely.
        Assert.Null(GameObject.Find("HomeUI/BattlePanel"));
    }

    [Fact]
    public void SurrenderingAHardBattleEndsItAsALossAfterTheComputerAnsweredOnItsThread()
    {
        Play.ToHome("pve-hard");
        // Each press of the test button raises the level by one, and the level-up tip must be
        // acknowledged, taking the player from level 2 to level 3 before Hard is chosen.
        for (int level = 2; level <= 3; level++)
        {
            Play.Do("click " + Home + "Btn_Test");
            Assert.True(Play.Until(() => GameObject.Find("HomeUI/GrowLevTipPanel/Center_Anchor/Background/Btn_OK") != null, 10));
            Play.Do("click HomeUI/GrowLevTipPanel/Center_Anchor/Background/Btn_OK");
            Assert.True(Play.Until(() => Player.Instance.GetLev() == level && GameObject.Find("HomeUI/GrowLevTipPanel") == null, 10));
        }
        OpenBattleList("Battle the computer");
        Play.Do("click " + Difficulty + "Btn_Hard");
        Assert.True(Play.Until(() => BattleActorManager.Instance.GetGameStart(), 20));
        Assert.Equal("Master Bot", PveBoard.Text(PveBoard.Battle + "RivalContainer/Name/Text"));
        PveBoard.Move();
        // Getting the turn back after a move means the computer played, which the blue cell on the
        // board confirms.
        Assert.True(PveBoard.MyTurn());
        Assert.Contains(BlockGirdManager.Instance.GetNotEmptyBlock(), b => b.GetCamp() == e_Camp.Blue);

        Play.Do("click " + PveBoard.Battle + "SelfContainer/LeftButtons/Btn_Surrender");
        PlayerLoop.RunFor(0.5f);
        // Cancelling must close the panel without marking Red as surrendered.
        Play.Do("click HomeUI/SurrenderPanel/Center_Anchor/Background/Btn_Cancel");
        PlayerLoop.RunFor(0.5f);
        Assert.Null(GameObject.Find("HomeUI/SurrenderPanel"));
        Assert.False(BattleActorManager.Instance.IsSurrender(e_Camp.Red));
        Play.Do("click " + PveBoard.Battle + "SelfContainer/LeftButtons/Btn_Surrender");
        PlayerLoop.RunFor(0.5f);
        Play.Do("click HomeUI/SurrenderPanel/Center_Anchor/Background/Btn_Ok");
        Assert.True(Play.Until(() => Play.Show().Contains("[\"You surrendered.\"]"), 5));
        Assert.True(Play.Until(() => PveBoard.Over, 10));
        // The result panel is given time to settle before its title and rewards are read.
        PlayerLoop.RunFor(3);
        Assert.NotNull(GameObject.Find(PveBoard.Result + "Background/TitleContainer/lose"));
        // A surrender pays out neither money nor experience.
        Assert.Equal("0", PveBoard.Text(PveBoard.Result + "Background/RewardContainer/RewardMoney/Value"));
        Assert.Equal("0", PveBoard.Text(PveBoard.Result + "Background/RewardContainer/RewardExp/Value"));
    }

    [Fact]
    public void AResultIsSharedToTheChosenTargetAndTheShareTipShows()
    {
        Play.ToHome("pve-share");
        OpenBattleList("Battle the computer");
        Play.Do("click " + Difficulty + "Btn_Easy");
        Assert.True(Play.Until(() => BattleActorManager.Instance.GetGameStart(), 20));
        // The shortest way to a result: giving up.
        Play.Do("click " + PveBoard.Battle + "SelfContainer/LeftButtons/Btn_Surrender");
        PlayerLoop.RunFor(0.5f);
        Play.Do("click HomeUI/SurrenderPanel/Center_Anchor/Background/Btn_Ok");
        Assert.True(Play.Until(() => PveBoard.Over, 10));
        PlayerLoop.RunFor(3);
        // Console output is captured to record the platform share calls made on a click.
        System.IO.StringWriter device = new System.IO.StringWriter();
        System.IO.TextWriter console = Console.Out;
        Console.SetOut(device);
        try
        {
            Play.Do("click " + PveBoard.Result + "Background/BtnsGrid/Btn_Share");
            PlayerLoop.RunFor(0.5f);
            foreach (string target in new[] { "Weixin", "XLweibo" })
            {
                Play.Do("click HomeUI/SharePanel/Center_Anchor/Background/ShareTypeGrid/" + target);
                // Waits for the share tip after each target is chosen.
                Assert.True(Play.Until(() => Play.Show().Contains("[\"分享成功\"]"), 2));
                PlayerLoop.RunFor(1);
            }
        }
        finally
        {
            // Restored in finally, so the tests that follow write to the real console even if an
            // assert above fails.
            Console.SetOut(console);
        }
        string screenshot = Application.persistentDataPath + "/Screenshot.png";
        Assert.Contains("com.unity3d.player.UnityPlayer.currentActivity.ShareWX(", device.ToString());
        // The share call carries the screenshot saved under the persistent data path, followed by
        // True.
        Assert.Contains(", " + screenshot + ", True)", device.ToString());
        Assert.Contains(".ShareWeibo(", device.ToString());
        Play.Do("click HomeUI/SharePanel/Center_Anchor/Shelter");
        PlayerLoop.RunFor(0.5f);
        Assert.Null(GameObject.Find("HomeUI/SharePanel"));
    }

    static string StageRow(int id)
    {
        // The first row has no suffix and later rows are named with "#" and their id, so this
        // follows the list order.
        return "HomeUI/PveStagePanel/Center_Anchor/Background/ListContainer/sjScrollView(Clone)/PveStageListItem(Clone)" + (id > 1 ? "#" + id : "");
    }

    static bool[] StagesPassed()
    {
        // One flag per row in list order, true where the row's passed tip is active.
        return GameObject.Find("HomeUI/PveStagePanel/Center_Anchor/Background/ListContainer").GetComponentsInChildren<PveStageListItem>()
            .Select(row => row.transform.FindChild("PassedTip").gameObject.activeSelf).ToArray();
    }

    // Reads the story lines as they come, tapping each away.
    static List<string> ReadStory()
    {
        List<string> lines = new List<string>();
        // Reading stops when no story panel shows within 1, so the result holds every line shown
        // in a row.
        while (Play.Until(() => GameObject.Find("HomeUI/StoryTopPanel") != null || GameObject.Find("HomeUI/StoryBottomPanel") != null, 1))
        {
            string panel = GameObject.Find("HomeUI/StoryTopPanel") != null ? "HomeUI/StoryTopPanel" : "HomeUI/StoryBottomPanel";
            PlayerLoop.RunFor(2.5f);   // the line types itself out; at 3 s it would end by itself
            lines.Add(PveBoard.Text(panel + "/Center_Anchor/Background/Content"));
            // A tap on the background sends the line away; the frame after it lets the next panel
            // appear.
            Play.Do("click " + panel + "/Center_Anchor/Background");
            PlayerLoop.Frame();
        }
        return lines;
    }

    [Fact]
    public void AStagePlaysItsStoriesOnItsLayoutAndItsPassOpensTheNext()
    {
        Play.ToHome("pve-stage");
        OpenBattleList("Stages");
        Assert.Equal(new[] { false, false, false, false }, StagesPassed());
        Play.Do("click " + StageRow(2));
        PlayerLoop.RunFor(1);
        // Stage 2 is still locked, so clicking it opens no battle.
        Assert.Null(GameObject.Find("HomeUI/BattlePanel"));

        Play.Do("click " + StageRow(1));
        Assert.Equal(new[] { "The centre is frozen. Can you still beat me?", "Watch me." }, ReadStory());
        Assert.True(Play.Until(() => BattleActorManager.Instance.GetGameStart(), 20));
        Assert.Equal("Pebble", PveBoard.Text(PveBoard.Battle + "RivalContainer/Name/Text"));
        // The stage's own layout freezes cell (6, 7) for Red and gives the sides 6 and 4 pieces.
        Assert.True(BlockGirdManager.Instance.GetBlock(6, 7).IsFreezeForCurCamp(e_Camp.Red));
        Assert.Equal(6, BattleActorManager.Instance.GetRemainBoardDataList(e_Camp.Red).Count);
        Assert.Equal(4, BattleActorManager.Instance.GetRemainBoardDataList(e_Camp.Blue).Count);
        while (PveBoard.MyTurn()) PveBoard.Move();
        Assert.Equal(new[] { "Well played. Boulder is waiting for you." }, ReadStory());
        Assert.True(Play.Until(() => PveBoard.Over, 10));
        PlayerLoop.RunFor(3);
        Assert.NotNull(GameObject.Find(PveBoard.Result + "Background/TitleContainer/win"));
        // Stage results offer no Again button, only Quit.
        Assert.Null(GameObject.Find(PveBoard.Result + "Background/BtnsGrid/Btn_Again"));
        Play.Do("click " + PveBoard.Result + "Background/BtnsGrid/Btn_Quit");
        PlayerLoop.RunFor(1);
        Assert.Equal(new[] { true, false, false, false }, StagesPassed());
        // Passing stage 1 is what makes stage 2 passable.
        Assert.True(PveStageDataManager.Instance.IsCanPass(PveStageDataManager.Instance.QueryPveStageData(2)));
        Play.Do("click " + StageRow(2));
        Assert.Equal(new[] { "My pieces are big. Yours too. Use them first!" }, ReadStory());
        Assert.True(Play.Until(() => BattleActorManager.Instance.GetGameStart(), 20));
        Assert.Equal("Boulder", PveBoard.Text(PveBoard.Battle + "RivalContainer/Name/Text"));
    }
}
