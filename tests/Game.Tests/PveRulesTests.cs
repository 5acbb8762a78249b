/*
 * Checks the battle board's rules against the computer: how shapes turn and flip, where a camp may
 * place them, how a placement scores and when a camp has no move left. Placements from the grid
 * and from an AI board copied off it are compared with a brute-force list built from the rules in
 * Legal. This runs on fresh boards and on positions reached by seeded random play. A last test
 * plays small stages through the battle panel to check each pass condition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The board, shapes and AI of a battle against the computer, on the 14x14 grid of real Blocks the
// battle panel builds (start cells (4,4) for Red and (9,9) for Blue). The grid is global state.
[Collection("PlayerLoop")]
public class PveRulesTests
{
    static BlockGirdManager Grid { get { return BlockGirdManager.Instance; } }
    /// <summary>
    /// The shape enum values 1 to 21, used as each camp's full set.
    /// </summary>
    static readonly e_ShapeType[] AllShapes = Enumerable.Range(1, 21).Select(n => (e_ShapeType)n).ToArray();

    /// <summary>
    /// Resets the shared grid to an empty 14x14 board with Red as the player's camp; each test that
    /// needs a clean board calls this first.
    /// </summary>
    static void NewBoard()
    {
        PlayerLoop.RegisterScene("PveRules", () => { });
        PlayerLoop.Start("PveRules");
        // The resource list is read from fileinfo.xml only the first time; later boards reuse it.
        if (AssetBundleResources.Instance.LocalResourceList_ == null)
        {
            // The resource list the start reads: the hint effects are placed by name from it.
            AssetBundleResources.Instance.LocalResourceList_ = new XmlResourceList();
            AssetBundleResources.Instance.LocalResourceList_.ReadFromXml(System.IO.File.ReadAllText(Application.streamingAssetsPath + "/fileinfo.xml"));
        }
        BattleActorManager.Instance.ResetForNextBoard(e_GameMode.Pve);
        BattleActorManager.Instance.SetSelfCamp(e_Camp.Red);
        GameObject chessBoard = new GameObject("ChessBoard");
        for (int row = 0; row < 14; row++)
            for (int column = 0; column < 14; column++)
            {
                Block block = Block.CreateNew(chessBoard, e_Camp.Empty, e_BlockSize.Size_42x42, e_Faction.None);
                block.SetCoordinate(row, column);
                // Cells sit 42 units apart, column on x and row on y, matching the 42x42 block
                // size.
                block.transform.localPosition = new Vector3(column * 42, row * 42, 0);
                Grid.AddBlock(row, column, block);
            }
        Grid.ResetForNextBoard();
        // Each start cell is made placeable only for its own camp and marked as a start cell, both
        // of which Legal reads.
        foreach (var start in new[] { (4, 4, e_Camp.Red), (9, 9, e_Camp.Blue) })
        {
            Grid.GetBlock(start.Item1, start.Item2).SetPlaceable(start.Item3, true);
            Grid.GetBlock(start.Item1, start.Item2).SetStartBlock(true);
        }
    }

    // Cells laid out as a stage layout lays them (BattlePanel.InitFromBlokusEditorData).
    static void Preset(e_Camp camp, params (int, int)[] cells)
    {
        // A preset cell takes the camp without a move: unavailable and placeable for no camp, yet
        // GetCamp reports it as that camp's cell for corners and edges.
        foreach (var cell in cells)
        {
            Block block = Grid.GetBlock(cell.Item1, cell.Item2);
            block.UpdateCamp(camp, e_BlockSize.Size_42x42, e_Faction.Fire);
            block.SetAvailble(false);
            block.SetPlaceable(e_Camp.Empty, false);
        }
    }

    static void Freeze(e_FreezeType type, int row, int column)
    {
        Grid.GetBlock(row, column).SetFreezeType(type);
        Grid.GetBlock(row, column).SetAvailble(false);
    }

    // The player's placement as BattlePanel.ProcPlayerAttackLogic commits it.
    static bool Place(e_Camp camp, params (int, int)[] cells)
    {
        // The camp's placeable cells are recomputed first, so the placement is judged against the
        // board as it now stands; the result says whether the grid accepted it.
        Grid.RecalPlaceableBlock(camp, false);
        return Grid.UpdateChessBoard(cells.Select(c => Grid.GetBlock(c.Item1, c.Item2)).ToList(), camp, e_Faction.Water);
    }

    static List<BoardData> Shapes(params e_ShapeType[] shapes)
    {
        return shapes.Select(BoardData.CreateBlockShapeData).ToList();
    }

    /// <summary>
    /// Turns cells into one order-free string: (4,5),(4,4) and (4,4),(4,5) both give "4,4 4,5"; the
    /// sort is by string, so "11,10" comes before "11,9".
    /// </summary>
    static string Key(IEnumerable<BlockCoordinate> cells)
    {
        return string.Join(" ", cells.Select(c => c.Row + "," + c.Column).OrderBy(s => s));
    }

    static SortedSet<string> Keys(IEnumerable<BoardData> placements)
    {
        return new SortedSet<string>(placements.Select(p => Key(p.GetPointsList())));
    }

    static SortedSet<string> AiKeys(List<BoardData> shapes, e_Camp camp)
    {
        AIChessBoard copy = new AIChessBoard();
        copy.CopyFrom(Grid);
        return Keys(copy.GetAllPlaceableBoardData(shapes, camp));
    }

    // The rules written out: on the board, on empty cells not frozen for the camp, no edge shared
    // with the camp's own cells, and a cell on the camp's empty start cell or touching its own
    // cells corner to corner (the rival's start cell is no corner).
    static bool Legal(List<(int r, int c)> cells, e_Camp camp)
    {
        Func<int, int, bool> own = (r, c) => r >= 0 && r < 14 && c >= 0 && c < 14 && Grid.GetBlock(r, c).GetCamp() == camp;
        bool corner = false;
        foreach (var (r, c) in cells)
        {
            if (r < 0 || r >= 14 || c < 0 || c >= 14) return false;
            Block block = Grid.GetBlock(r, c);
            if (!block.IsEmpty() || block.IsFreezeForCurCamp(camp)) return false;
            if (own(r - 1, c) || own(r + 1, c) || own(r, c - 1) || own(r, c + 1)) return false;
            bool diagonal = own(r - 1, c - 1) || own(r - 1, c + 1) || own(r + 1, c - 1) || own(r + 1, c + 1);
            // An empty start cell gives the corner only if it is this camp's; any other cell needs
            // an own diagonal, and one such cell is enough.
            corner |= block.IsStartBlock() ? block.GetPlaceableCamp() == camp : diagonal;
        }
        return corner;
    }

    static SortedSet<string> LegalKeys(IEnumerable<e_ShapeType> shapes, e_Camp camp)
    {
        SortedSet<string> keys = new SortedSet<string>();
        foreach (e_ShapeType shape in shapes)
        {
            var cells = BoardData.CreateBlockShapeData(shape).GetPointsList().Select(p => (p.Row, p.Column)).ToList();
            // The four quarter turns and their mirror images, the eight ways a shape can lie.
            Func<int, int, (int, int)>[] turns = { (r, c) => (r, c), (r, c) => (c, -r), (r, c) => (-r, -c), (r, c) => (-c, r),
                (r, c) => (r, -c), (r, c) => (-c, -r), (r, c) => (-r, c), (r, c) => (c, r) };
            // Offsets from -14 to 27 move the turned shape over every cell and past each edge;
            // turns of a symmetric shape give the same key and collapse in the set.
            foreach (var turn in turns)
                for (int dr = -14; dr < 28; dr++)
                    for (int dc = -14; dc < 28; dc++)
                    {
                        var moved = cells.Select(p => turn(p.Item1, p.Item2)).Select(p => (p.Item1 + dr, p.Item2 + dc)).ToList();
                        if (Legal(moved, camp)) keys.Add(Key(moved.Select(p => new BlockCoordinate(p.Item1, p.Item2))));
                    }
        }
        return keys;
    }

    // A position reached by legal moves of both camps, with frozen cells and preset cells as a
    // stage has them; the shapes left to each camp.
    static Dictionary<e_Camp, List<e_ShapeType>> PlayedPosition(int seed, int moves)
    {
        // Frozen cells of each kind near the middle and a Blue preset pair at (0,13) and (1,13).
        NewBoard();
        Freeze(e_FreezeType.BothUnavailable, 6, 6);
        Freeze(e_FreezeType.RedUnavailable, 7, 5);
        Freeze(e_FreezeType.BlueUnavailable, 8, 7);
        Preset(e_Camp.Blue, (0, 13), (1, 13));
        // Seeded, so a given seed and move count reach the same position each run.
        System.Random random = new System.Random(seed);
        var left = new Dictionary<e_Camp, List<e_ShapeType>> { { e_Camp.Red, AllShapes.ToList() }, { e_Camp.Blue, AllShapes.ToList() } };
        for (int i = 0; i < moves; i++)
        {
            // Red moves on even turns and Blue on odd; each move is a random pick from the grid's
            // own list, must be accepted, and uses up its shape.
            e_Camp camp = i % 2 == 0 ? e_Camp.Red : e_Camp.Blue;
            List<BoardData> placements = Grid.GetAllPlaceableBoardData(Shapes(left[camp].ToArray()), camp, false, false);
            BoardData move = placements[random.Next(placements.Count)];
            Assert.True(Place(camp, move.GetPointsList().Select(p => (p.Row, p.Column)).ToArray()));
            left[camp].Remove(move.GetShapeType());
        }
        return left;
    }

    [Fact]
    public void ShapesTurnAndFlipAboutTheirAnchor()
    {
        // Turning one way and back, four turns one way, and flipping twice on each axis all return
        // every shape's cells to where they began.
        foreach (e_ShapeType shape in AllShapes)
        {
            BoardData data = BoardData.CreateBlockShapeData(shape);
            string start = Key(data.GetPointsList());
            data.Rotate(true);
            data.Rotate(false);
            Assert.Equal(start, Key(data.GetPointsList()));
            for (int i = 0; i < 4; i++) data.Rotate(true);
            data.Flip(true);
            data.Flip(true);
            data.Flip(false);
            data.Flip(false);
            Assert.Equal(start, Key(data.GetPointsList()));
        }
        BoardData l4 = new BoardData_L4();
        l4.Rotate(true);
        // After one turn L4 lies along row 0 with one cell at row -1; Flip(true) negates the
        // columns, giving (0,-1) and (0,-2), and Flip(false) then negates the rows, moving (-1,0)
        // to (1,0), while the anchor stays at (0,0).
        Assert.Equal("-1,0 0,0 0,1 0,2", Key(l4.GetPointsList()));
        l4.Flip(true);
        Assert.Equal("-1,0 0,-1 0,-2 0,0", Key(l4.GetPointsList()));
        l4.Flip(false);
        Assert.Equal("0,-1 0,-2 0,0 1,0", Key(l4.GetPointsList()));
    }

    [Fact]
    public void AFirstMoveCoversTheStartCellInEveryTurnAndFlipOfTheShape()
    {
        NewBoard();
        // Each count is the shape's distinct orientations times its cells, as any cell may cover
        // the start: F5 8×5 = 40, X5 1×5 = 5, I2 2×2 = 4, O4 1×4 = 4, T4 4×4 = 16.
        foreach (var expected in new[] { (e_ShapeType.F5, 40), (e_ShapeType.X5, 5), (e_ShapeType.I2, 4), (e_ShapeType.O4, 4), (e_ShapeType.T4, 16) })
        {
            // The grid is asked for Red at (4,4), the AI copy for Blue at (9,9); both starts lie
            // far enough from the edges for every placement to fit.
            Assert.Equal(expected.Item2, Grid.GetAllPlaceableBoardData(Shapes(expected.Item1), e_Camp.Red, false, false).Count);
            Assert.Equal(expected.Item2, AiKeys(Shapes(expected.Item1), e_Camp.Blue).Count);
        }
    }

    [Fact]
    public void PlacementsAreRefusedOffTheStartOnTheirOwnEdgesAndOnFrozenCells()
    {
        NewBoard();
        Preset(e_Camp.Blue, (5, 7));
        Freeze(e_FreezeType.BothUnavailable, 3, 6);
        Freeze(e_FreezeType.RedUnavailable, 3, 3);
        Freeze(e_FreezeType.BlueUnavailable, 5, 3);

        // The refused first try places nothing, so (5,5) stays empty at the end; (5,3) touches
        // (4,4) and (5,6) touches (4,5) corner to corner, and (5,6)'s edge with Blue's (5,7) is
        // allowed.
        Assert.False(Place(e_Camp.Red, (5, 5), (5, 6)));        // off the start cell
        Assert.True(Place(e_Camp.Red, (4, 4), (4, 5)));
        Assert.False(Place(e_Camp.Red, (4, 5)));                // overlap
        Assert.False(Place(e_Camp.Red, (4, 6)));                // shares an edge with its own
        Assert.False(Place(e_Camp.Red, (3, 6)));                // frozen for both
        Assert.False(Place(e_Camp.Red, (3, 3)));                // frozen for Red
        Assert.True(Place(e_Camp.Red, (5, 3)));                 // frozen only for Blue
        Assert.True(Place(e_Camp.Red, (5, 6)));                 // corner to its own, edge to Blue's
        Assert.Equal(e_Camp.Red, Grid.GetBlock(5, 6).GetCamp());
        Assert.Equal(e_Camp.Empty, Grid.GetBlock(5, 5).GetCamp());
    }

    [Fact]
    public void PlacementsAtTheBoardEdgeStayOnTheBoard()
    {
        NewBoard();
        // Blue on (4,4) takes Red's start, leaving only the corners of Red's (12,12): (11,11),
        // (11,13), (13,11), (13,13). Only the four I3 lines listed touch one of them without
        // sharing an edge with (12,12) or leaving rows and columns 0 to 13.
        Preset(e_Camp.Red, (12, 12));
        Preset(e_Camp.Blue, (4, 4));
        string expected = "11,11 11,9 11,10|11,13 10,13 9,13|9,11 10,11 11,11|13,9 13,10 13,11";
        SortedSet<string> keys = Keys(expected.Split('|').Select(p => p.Split(' ').Select(c => c.Split(','))
            .Select(c => new BlockCoordinate(int.Parse(c[0]), int.Parse(c[1]))).ToList()).Select(cells => new BoardData(e_ShapeType.I3, cells)));
        Assert.Equal(keys, Keys(Grid.GetAllPlaceableBoardData(Shapes(e_ShapeType.I3), e_Camp.Red, false, false)));
        Assert.Equal(keys, AiKeys(Shapes(e_ShapeType.I3), e_Camp.Red));
    }

    [Fact]
    public void TheGridAndTheAiBoardOfferExactlyTheLegalPlacementsOfAPlayedPosition()
    {
        // Ten random moves from seed 7; for each camp the brute-force list must be non-empty and
        // equal both the grid's list and the AI's.
        var left = PlayedPosition(7, 10);
        foreach (e_Camp camp in new[] { e_Camp.Red, e_Camp.Blue })
        {
            SortedSet<string> legal = LegalKeys(left[camp], camp);
            Assert.NotEmpty(legal);
            Assert.Equal(legal, Keys(Grid.GetAllPlaceableBoardData(Shapes(left[camp].ToArray()), camp, false, false)));
            Assert.Equal(legal, AiKeys(Shapes(left[camp].ToArray()), camp));
        }
    }

    [Fact]
    public void APlacementScoresItsCellsTheRivalCornersItTakesAndItsExtraCorners()
    {
        NewBoard();
        Assert.True(Place(e_Camp.Red, (4, 4)));
        Assert.Equal((10, 0, 0), Scores(e_Camp.Red));
        Preset(e_Camp.Red, (4, 8));
        Preset(e_Camp.Blue, (6, 4));
        // Three cells add 30 base for 40 in all; (5,5) and (5,7) sit on corners of Red's (4,4) and
        // (4,8), and (5,5) is also a corner of Blue's (6,4), giving 1 for the rival corner taken
        // and 1 for the extra own corner.
        Assert.True(Place(e_Camp.Red, (5, 5), (5, 6), (5, 7)));  // on two own corners and one of Blue's
        Assert.Equal((40, 1, 1), Scores(e_Camp.Red));
        Assert.True(Grid.HasAdditionalScoresCurTurn());
        // Blue's two-cell start scores 20 and clears the extra-score flag that Red's turn set.
        Assert.True(Place(e_Camp.Blue, (9, 9), (9, 10)));
        Assert.False(Grid.HasAdditionalScoresCurTurn());
        Assert.Equal((20, 0, 0), Scores(e_Camp.Blue));
        // Red's total is 40 + 1 + 1.
        Assert.Equal(42, Grid.GetScoresData(e_Camp.Red).GetTotalScores());
    }

    static (int, int, int) Scores(e_Camp camp)
    {
        ScoresData scores = Grid.GetScoresData(camp);
        return (scores.GetBaseScores(), scores.GetObstructsRivalScores(), scores.GetAdditionalRewardScores());
    }

    [Fact]
    public void ACampIsOverWhenNoShapeItHasFitsAnywhere()
    {
        NewBoard();
        Preset(e_Camp.Red, (9, 9));                              // Blue's start taken: no corner left
        // With no cells of its own and its start cell taken, Blue has no corner, so no shape fits.
        Assert.True(Grid.IsCampGameOver(Shapes(AllShapes), e_Camp.Blue));
        NewBoard();
        Preset(e_Camp.Red, (0, 0));
        Preset(e_Camp.Blue, (1, 2), (2, 1), (4, 4));             // Red's one corner (1,1) holds one cell
        // (1,1) is Red's only corner, and each cell beside it is Blue's or shares an edge with
        // Red's (0,0), so only I1 fits; an empty shape list is over at once.
        Assert.True(Grid.IsCampGameOver(Shapes(e_ShapeType.I2, e_ShapeType.V3), e_Camp.Red));
        Assert.False(Grid.IsCampGameOver(Shapes(e_ShapeType.I2, e_ShapeType.I1), e_Camp.Red));
        Assert.True(Grid.IsCampGameOver(new List<BoardData>(), e_Camp.Red));
    }

    [Fact]
    public void EachAiPicksALegalMoveAndLeavesTheShapesItWasGiven()
    {
        var left = PlayedPosition(11, 8);
        GameObject frames = new GameObject("Frames");
        foreach (e_Camp camp in new[] { e_Camp.Red, e_Camp.Blue })
            foreach (e_ShapeType shape in left[camp])
                BattleActorManager.Instance.AddBoardFrame(camp, BoardFrame.CreateNew(frames, camp == e_Camp.Red, shape, camp, e_Faction.Air));
        SortedSet<string> legal = LegalKeys(left[e_Camp.Blue], e_Camp.Blue);
        List<BoardData> frameShapes = BattleActorManager.Instance.GetRemainBoardDataList(e_Camp.Blue);
        // Blue's shape layouts are recorded before any AI runs, to check afterwards that the
        // searches left them unturned.
        string framesBefore = string.Join("|", frameShapes.Select(d => Key(d.GetPointsList())));
        BattleActor blue = BattleActorManager.Instance.GetBattleActor(e_Camp.Blue);
        BattleActor red = BattleActorManager.Instance.GetBattleActor(e_Camp.Red);

        BoardData easy = blue.GetAIBoardData(e_Difficulty.Easy);
        // Easy play takes a placement of the largest size found among the legal placements.
        Assert.Equal(legal.Max(k => k.Split(' ').Length), easy.GetSize());
        List<BoardData> mine = BattleActorManager.Instance.GetRemainBoardDataList(e_Camp.Blue);
        AIChessBoard board = new AIChessBoard();
        board.CopyFrom(Grid);
        BoardData[] moves = { easy, AILogic.Instance.Greedy(blue, red), AILogic.Instance.MinMax(e_Camp.Blue, mine, BattleActorManager.Instance.GetRemainBoardDataList(e_Camp.Red), board) };
        // The searches leave the list they were given at full count and the earlier list's shapes
        // as they lay.
        Assert.Equal(left[e_Camp.Blue].Count, mine.Count);
        Assert.Equal(framesBefore, string.Join("|", frameShapes.Select(d => Key(d.GetPointsList()))));
        // All three moves are legal, and the grid accepts MinMax's.
        foreach (BoardData move in moves) Assert.Contains(Key(move.GetPointsList()), legal);
        Assert.True(Place(e_Camp.Blue, moves[2].GetPointsList().Select(p => (p.Row, p.Column)).ToArray()));
    }

    // A stage of the given pass condition and pieces (Red the player's, moving first), played
    // through the battle panel as a stage row opens it: the player's pieces put down in the given
    // order (or given up at once); whether the result shows a pass.
    static bool StagePassed(int id, e_PassCondition condition, string param, e_ShapeType[] mine, e_ShapeType[] rivals, bool giveUp = false)
    {
        // Camp 1 pieces are the player's Red set and camp 2 the rival's; the stage names this
        // layout through ContentName.
        pb.BlokusEditorFile layout = new pb.BlokusEditorFile { Name = "Rules" + id };
        layout.InitialShapeDataList.AddRange(mine.Select(t => new pb.BlokusEditorData { Camp = 1, ShapeType = (int)t }));
        layout.InitialShapeDataList.AddRange(rivals.Select(t => new pb.BlokusEditorData { Camp = 2, ShapeType = (int)t }));
        MessDataMgr.Instance.GetMessFileList().Add(layout);
        PveStageData stage = new PveStageData(new pb.PveStageType { ID = id, Name = "", NpcName = "Rules", NpcHeadIcon = "", ContentName = layout.Name,
            PassCondition = (int)condition, PassParam1 = param, PassParam2 = "", StartCamp = 1, RedCampFaction = 1, BlueCampFaction = 2, Difficulty = 1 });
        UIManager.OnShowWindow<BattlePanel>(UIWindowShowMode.DoNothing_SecondWindow, e_GameMode.Pve, pb.PveBattleMode.Mode_Stage, stage);
        // The panel is ready once the battle has started; giving up surrenders through the panel's
        // button and confirms.
        Assert.True(Play.Until(() => BattleActorManager.Instance.GetGameStart(), 20));
        if (giveUp)
        {
            Play.Do("click " + PveBoard.Battle + "SelfContainer/LeftButtons/Btn_Surrender");
            PlayerLoop.RunFor(0.5f);
            Play.Do("click HomeUI/SurrenderPanel/Center_Anchor/Background/Btn_Ok");
        }
        // While it is the player's turn, each turn puts down the next of the player's pieces in
        // the given order.
        for (int i = 0; !giveUp && PveBoard.MyTurn(); i++) PveBoard.Move(m => m.GetShapeType() == mine[i]);
        Assert.True(Play.Until(() => PveBoard.Over, 10));
        PlayerLoop.RunFor(3);
        // A pass is read from the win title on the result panel; quitting closes it for the next
        // stage.
        bool passed = GameObject.Find(PveBoard.Result + "Background/TitleContainer/win") != null;
        Play.Do("click " + PveBoard.Result + "Background/BtnsGrid/Btn_Quit");
        PlayerLoop.RunFor(0.5f);
        return passed;
    }

    [Fact]
    public void EachPassConditionOfAStageDecidesItsResult()
    {
        Play.ToHome("pve-rules");
        e_ShapeType I1 = e_ShapeType.I1, I2 = e_ShapeType.I2, I5 = e_ShapeType.I5, L5 = e_ShapeType.L5;
        // At 10 a cell, I5 against a lone I1 is 50 to 10 and passes on MoreScores; swapped, it
        // fails.
        Assert.True(StagePassed(901, e_PassCondition.MoreScores, "", new[] { I5 }, new[] { I1 }));
        Assert.False(StagePassed(902, e_PassCondition.MoreScores, "", new[] { I1 }, new[] { I5 }));
        // The remaining pairs differ only in the order the player's pieces go down or, for the
        // designated-board stage, in giving up.
        Assert.True(StagePassed(903, e_PassCondition.UseUpBlocksBySize, "[5]", new[] { I5, I1 }, new[] { I5, L5 }));
        Assert.False(StagePassed(904, e_PassCondition.UseUpBlocksBySize, "[5]", new[] { I1, I5 }, new[] { L5 }));
        Assert.True(StagePassed(905, e_PassCondition.PerfectAttack, "", new[] { I2, I1 }, new[] { I2 }));
        Assert.False(StagePassed(906, e_PassCondition.PerfectAttack, "", new[] { I1, I2 }, new[] { I2 }));
        Assert.True(StagePassed(907, e_PassCondition.UseDesignatedBoard, "", new[] { I2, I1 }, new[] { I5 }));
        Assert.False(StagePassed(908, e_PassCondition.UseDesignatedBoard, "", new[] { I2, I1 }, new[] { I5 }, true));
    }
}
