/*
 * Holds one player's battle state: camp, faction, profile data, PvP status, PvE game-over flag,
 * surrender flag and score totals. It also keeps the player's BoardFrame list, one frame per shape
 * type, from which the remaining BoardData is read. ResetForNextBoard destroys those frames and
 * clears the per-board flags between boards. GetAIBoardData picks a move from the remaining pieces
 * against the live BlockGirdManager grid. It filters by one or two score criteria depending on
 * difficulty and then chooses randomly among ties.
 */
using UnityEngine;
using System.Collections.Generic;
using pb;

//战斗角色类
public class BattleActor
{
    /// <summary>
    /// The camp is fixed here and has no setter. The faction can be replaced later by SetFaction or
    /// InitPlayerInfo.
    /// </summary>
    public BattleActor(e_Camp camp, e_Faction faction)
    {
        Camp_ = camp;
        Faction_ = faction;

        IsGameOver_ = false;
    }

    /// <summary>
    /// Destroys all frame GameObjects, zeroes the scores if any exist, and returns the PvE, PvP and
    /// surrender flags to their starting values. The NPC flag and profile fields are kept.
    /// </summary>
    public void ResetForNextBoard()
    {
        ClearBoardFrame();

        if (null != ScoresData_)
        {
            ScoresData_.Reset();
        }

        IsGameOver_ = false;

        PvpBattleStatus_ = pb.PvpBattleStatus.NotInPvpRoom;
        IsSurrender_ = false;
    }

    public void UpdateScoresData(pb.BattleScoresData data)
    {
        // Replaces any previous score object with one built from the server data.
        ScoresData_ = new ScoresData(data);
    }

    public int GetScores()
    {
        // Returns 0 until UpdateScoresData has been called at least once.
        if (null != ScoresData_)
        {
            return ScoresData_.GetTotalScores();
        }

        return 0;
    }

    public void SetSurrender(bool isSurrender)
    {
        IsSurrender_ = isSurrender;
    }

    public bool IsSurrender()
    {
        return IsSurrender_;
    }

    //初始化玩家信息
    public void InitPlayerInfo(pb.RivalPlayerInfo info)
    {
        OID_ = info.OID;
        Name_ = info.Name;
        HeadIcon_ = info.HeadIcon;
        Lev_ = info.Lev;
        // The incoming faction value is cast to e_Faction and overwrites whatever the constructor
        // or SetFaction set.
        Faction_ = (e_Faction)info.Faction;
        IsNpcPlayer_ = info.IsNpcPlayer;
    }

    public string GetOID()
    {
        return OID_;
    }

    public string GetName()
    {
        return Name_;
    }

    public string GetHeadIcon()
    {
        return HeadIcon_;
    }

    public int GetLev()
    {
        return Lev_;
    }
    
    public e_Camp GetCamp()
    {
        return Camp_;
    }

    public e_Faction GetFaction()
    {
        return Faction_;
    }

    public void SetFaction(e_Faction faction)
    {
        Faction_ = faction;
    }

    //更新pvp状态
    public void UpdatePvpBattleStatus(pb.PvpBattleStatus status)
    {
        PvpBattleStatus_ = status;
    }
    public pb.PvpBattleStatus GetPvpBattleStatus()
    {
        return PvpBattleStatus_;
    }

    public void AddBoardFrame(BoardFrame board)
    {
        // Shape types stay unique in the list: a frame whose shape type is already present is
        // ignored, and the existing frame is kept.
        bool isFind = false;
        for (int i = 0; i < BoardFrameList_.Count; i++)
        {
            BoardFrame boardFrame = BoardFrameList_[i];
            if (boardFrame.GetShapeType() == board.GetShapeType())
            {
                isFind = true;
                break;
            }
        }

        if (!isFind)
        {
            BoardFrameList_.Add(board);
        }
    }

    /// <summary>
    /// Counts frames whose first-row flag matches the argument, regardless of whether they still
    /// hold a piece.
    /// </summary>
    public int GetCurRowBoardFrameCount(bool bFirstRow)
    {
        int num = 0;
        for (int i = 0; i < BoardFrameList_.Count; i++)
        {
            BoardFrame boardFrame = BoardFrameList_[i];

            if (boardFrame.IsFirstRow() == bFirstRow)
            {
                num++;
            }
        }

        return num;
    }

    public void RemoveBoardFrame(e_ShapeType shapeType, bool isSelf)
    {
        for (int i = 0; i < BoardFrameList_.Count; i++)
        {
            BoardFrame boardFrame = BoardFrameList_[i];

            if (boardFrame.GetShapeType() == shapeType)
            {
                int num = GetCurRowBoardFrameCount(boardFrame.IsFirstRow());
                // For the rival (isSelf false), the frame is always cleared and kept. For the
                // player's own frames, it is cleared while its row holds 5 or fewer frames.
                // Otherwise it is removed and its GameObject destroyed. Example: own row with 6
                // frames means removed; with 5, cleared.
                if ((num <= 5 && isSelf != false) || !isSelf)
                {
                    boardFrame.Clear();
                }
                else
                {
                    BoardFrameList_.Remove(boardFrame);
                    GameObject.DestroyImmediate(boardFrame.gameObject);
                }

                // Stops at the first match, which is enough because AddBoardFrame keeps shape
                // types unique.
                break;
            }
        }
    }

    public List<BoardFrame> GetBoardFrameList()
    {
        // Returns the internal list itself, so changes made by the caller affect this actor.
        return BoardFrameList_;
    }

    public List<BoardData> GetRemainBoardDataList()
    {
        List<BoardData> remainBoardDataList = new List<BoardData>();
        for (int i = 0; i < BoardFrameList_.Count; i++)
        {
            BoardFrame boardFrame = BoardFrameList_[i];
            BoardData boardData = boardFrame.GetBoardData();
            // Frames without board data are skipped, so the result lists only pieces that frames
            // still hold.
            if (boardData != null)
            {
                remainBoardDataList.Add(boardData);
            }
        }

        return remainBoardDataList;
    }

    public List<BoardData> GetCloneRemainBoardDataList()
    {
        List<BoardData> allRemainBoardData = new List<BoardData>();
        List<BoardData> bd = GetRemainBoardDataList();
        for (int i = 0; i < bd.Count; i++)
        {
            BoardData data = bd[i];
            // Builds a new BoardData per piece from its shape type and its point list's clone, so
            // the AI can mark scores without touching the frames' objects.
            allRemainBoardData.Add(new BoardData(data.GetShapeType(), data.GetClonePointsList()));
        }

        return allRemainBoardData;
    }

    public int GetBoardFrameCount()
    {
        return BoardFrameList_.Count;
    }

    public BoardFrame GetBoardFrame(e_ShapeType shapeType)
    {
        for (int i = 0; i < BoardFrameList_.Count; i++)
        {
            BoardFrame boardFrame = BoardFrameList_[i];
            if (boardFrame.GetShapeType() == shapeType)
            {
                return boardFrame;
            }
        }

        return null;
    }

    public void ClearBoardFrame()
    {
        for (int i = 0; i < BoardFrameList_.Count; i++)
        {
            BoardFrame boardFrame = BoardFrameList_[i];
            // Null entries are skipped. The list is emptied after the loop, not during it, so
            // indices stay valid while destroying.
            if (null != boardFrame)
            {
                GameObject.DestroyImmediate(boardFrame.gameObject);
            }
        }
        BoardFrameList_.Clear();
    }

    public bool IsPvpGameOver()
    {
        // PvP end is driven by the server status, while the PvE end uses the separate IsGameOver_
        // flag.
        return PvpBattleStatus_ == pb.PvpBattleStatus.GameOver;
    }

    public void SetGameOver(bool bFlag)
    {
        IsGameOver_ = bFlag;
    }
    public bool IsPveGameOver()
    {
        return IsGameOver_;
    }

    public bool IsNpcPlayer()
    {
        return IsNpcPlayer_;
    }

    public BoardData GetAIBoardData(e_Difficulty difficulty)
    {
        //找出所有可以摆放的图形
        List<BoardData> remainBoardDataList = GetRemainBoardDataList();
        // Uses the live grid and this actor's camp. It scores the frames' own BoardData objects,
        // not clones.
        List<BoardData> placeableBoardDataList = BlockGirdManager.Instance.GetAllPlaceableBoardData(remainBoardDataList, Camp_, false, false);
        int placeableBoardDataCount = placeableBoardDataList.Count;
        // No placeable piece returns null, and a single one is returned without scoring.
        if (placeableBoardDataCount == 0)
        {
            return null;
        }
        if (placeableBoardDataCount == 1)
        {
            return placeableBoardDataList[0];
        }

        //评估每个图形的优先级分数
        for (int i = 0; i < placeableBoardDataList.Count; i++)
        {
            BoardData boardData = placeableBoardDataList[i];
            // Fills each candidate's AI scores from the grid before sorting; all three difficulty
            // branches read these.
            ScoresData scoresData = BlockGirdManager.Instance.GetAvailableScore(Camp_, boardData);
            boardData.UpdateAIScoresData(scoresData);
        }

        switch (difficulty)
        {
            case e_Difficulty.Easy:
                {
                    placeableBoardDataList.Sort(new BoardDataComparer(e_BoardSortType.BaseScores));
                    // The last element after sorting is read as the highest base score. Every
                    // piece equal to it is kept and one is chosen at random.
                    int maxAIBaseScores = placeableBoardDataList[placeableBoardDataCount - 1].GetAIBaseScores();

                    List<BoardData> firstMaxScoreList = new List<BoardData>();
                    for (int i = 0; i < placeableBoardDataList.Count; i++)
                    {
                        BoardData boardData = placeableBoardDataList[i];
                        int curScores = boardData.GetAIBaseScores();
                        if (curScores == maxAIBaseScores)
                        {
                            firstMaxScoreList.Add(boardData);
                        }
                    }
                    
                    return GetRandomBoardData(firstMaxScoreList);
                }
            case e_Difficulty.Middle:
                {
                    placeableBoardDataList.Sort(new BoardDataComparer(e_BoardSortType.TotalScores));
                    int maxAITotalScores = placeableBoardDataList[placeableBoardDataCount - 1].GetAITotalScores();

                    List<BoardData> firstMaxScoreList = new List<BoardData>();
                    for (int i = 0; i < placeableBoardDataList.Count; i++)
                    {
                        BoardData boardData = placeableBoardDataList[i];
                        int curScores = boardData.GetAITotalScores();
                        if (curScores == maxAITotalScores)
                        {
                            firstMaxScoreList.Add(boardData);
                        }
                    }

                    // Among pieces tied on total score, each gets its available-corner count. The
                    // ones tied for the highest count form the final pool.
                    for (int i = 0; i < firstMaxScoreList.Count; i++)
                    {
                        BoardData boardData = firstMaxScoreList[i];
                        int cornorCount = BlockGirdManager.Instance.GetAvailbleCornorCount(Camp_, boardData);
                        boardData.UpdateAICornorCountForMiddle(cornorCount);
                    }

                    firstMaxScoreList.Sort(new BoardDataComparer(e_BoardSortType.CornorCountForMiddle));
                    int cornorCountCount = firstMaxScoreList.Count;
                    if (cornorCountCount <= 0)
                    {
                        return null;
                    }
                    int maxAICornorCountForMiddle = firstMaxScoreList[cornorCountCount - 1].GetAICornorCountForMiddle();
                    List<BoardData> secondMaxScoreList = new List<BoardData>();
                    for (int i = 0; i < firstMaxScoreList.Count; i++)
                    {
                        BoardData boardData = firstMaxScoreList[i];
                        if (boardData.GetAICornorCountForMiddle() == maxAICornorCountForMiddle)
                        {
                            secondMaxScoreList.Add(boardData);
                        }
                    }

                    return GetRandomBoardData(secondMaxScoreList);
                }
            case e_Difficulty.Hard:
                {

                    // Hard first keeps pieces tied on the highest obstruct-rival score. It then
                    // narrows those by the highest total score before the random pick.
                    placeableBoardDataList.Sort(new BoardDataComparer(e_BoardSortType.ObstructRivalScores));
                    int maxAIObstructRivalScores = placeableBoardDataList[placeableBoardDataCount - 1].GetAIObstructRivalScores();

                    List<BoardData> firstMaxScoreList = new List<BoardData>();
                    for (int i = 0; i < placeableBoardDataList.Count; i++)
                    {
                        BoardData boardData = placeableBoardDataList[i];
                        int curScores = boardData.GetAIObstructRivalScores();
                        if (curScores == maxAIObstructRivalScores)
                        {
                            firstMaxScoreList.Add(boardData);
                        }
                    }

                    firstMaxScoreList.Sort(new BoardDataComparer(e_BoardSortType.TotalScores));
                    placeableBoardDataCount = firstMaxScoreList.Count;
                    int maxAITotalScores = firstMaxScoreList[placeableBoardDataCount - 1].GetAITotalScores();
                    List<BoardData> secondMaxScoreList = new List<BoardData>();
                    for (int i = 0; i < firstMaxScoreList.Count; i++)
                    {
                        BoardData boardData = firstMaxScoreList[i];
                        int curScores = boardData.GetAITotalScores();
                        if (curScores == maxAITotalScores)
                        {
                            secondMaxScoreList.Add(boardData);
                        }
                    }

                    return GetRandomBoardData(secondMaxScoreList);
                }
        }



        return null;
    }

    /// <summary>
    /// Draws from the first non-empty list in order first, second, third. If all three are empty,
    /// it returns null.
    /// </summary>
    private BoardData GetRandomBoardData(List<BoardData> firstList, List<BoardData> secondList, List<BoardData> thirdList)
    {
        List<BoardData> dataList = new List<BoardData>();

        if (firstList.Count != 0)
        {
            dataList.InsertRange(dataList.Count, firstList);
        }
        else if(secondList.Count != 0)
        {
            dataList.InsertRange(dataList.Count, secondList);
        }
        else
        {
            dataList.InsertRange(dataList.Count, thirdList);
        }

        return GetRandomBoardData(dataList);
    }

    private BoardData GetRandomBoardData(List<BoardData> dataList)
    {
        int count = dataList.Count;
        if (count == 0)
        {
            return null;
        }

        // The index comes from solsaTra.RandGet with the list count as the bound, and is used
        // directly to index the list.
        int randIndex = solsaTra.RandGet((uint)count);
        return dataList[randIndex];
    }

    /// <summary>
    /// Compares by reference: exactly the matching frame is selected and every other non-null frame
    /// is deselected. Passing null deselects all of them.
    /// </summary>
    public void SetSelectBoardFrame(BoardFrame boardFrame)
    {
        for (int i = 0; i < BoardFrameList_.Count; i++)
        {
            BoardFrame frame = BoardFrameList_[i];
            if (null == frame)
            {
                continue;
            }
            if (frame == boardFrame)
            {
                frame.SetSelectState(true);
            }
            else
            {
                frame.SetSelectState(false);
            }
        }
    }

    public void AddPveMessInitBoardShapeTypeList(e_ShapeType shapeType)
    {
        // Appends without a duplicate check. ResetForNextBoard does not clear this list.
        PveMessInitBoardShapeTypeList_.Add(shapeType);
    }

    public List<e_ShapeType> GetPveMessInitBoardShapeTypeList()
    {
        return PveMessInitBoardShapeTypeList_;
    }

    private e_Camp Camp_;       //玩家阵营
    private e_Faction Faction_; //玩家阵型
    /// <summary>
    /// Game-over flag for PvE only; ResetForNextBoard sets it back to false.
    /// </summary>
    private bool IsGameOver_;
    private string OID_;
    private string Name_;
    private string HeadIcon_;
    private bool IsNpcPlayer_ = false;
    private int Lev_;
    private ScoresData ScoresData_;

    /// <summary>
    /// One frame per shape type, enforced by AddBoardFrame. Its GameObjects are destroyed by
    /// RemoveBoardFrame and ClearBoardFrame.
    /// </summary>
    private List<BoardFrame> BoardFrameList_ = new List<BoardFrame>();

    /// <summary>
    /// Starts as NotInPvpRoom and is reset to that value by ResetForNextBoard.
    /// </summary>
    private pb.PvpBattleStatus PvpBattleStatus_ = pb.PvpBattleStatus.NotInPvpRoom;

    private string BlockSpriteName_;    //引用资源名字
    private string FactionSpriteName_;  //引用资源名字
    private bool IsSurrender_ = false;  //认输

    private List<e_ShapeType> PveMessInitBoardShapeTypeList_ = new List<e_ShapeType>();    //PVE BossBoss棋盘的方块列表
}
