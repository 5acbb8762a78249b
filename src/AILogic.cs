/*
 * Picks a move for a computer player by scoring candidate piece placements on scratch copies of
 * the board. Greedy and MinMax first gather the placeable BoardData for a camp, then score each
 * one with eval_move. That score rewards piece size and the camp's corner count minus the
 * opponent's. MinMax also plays out the rival's best reply and the mover's best follow-up before
 * ranking its first-step candidates. All methods share one set of weights and three scratch boards
 * held on the singleton, so calls must not overlap. Among equal best scores, the choice is random.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using pb;

public class AILogic
{
    /// <summary>
    /// Shared singleton; every caller uses the same Weights_ and scratch boards, so one search
    /// overwrites the state of another.
    /// </summary>
    public static AILogic Instance = new AILogic();

    ////===================================演化参数========================================
    List<int> Weights_ = new List<int>();                //权重集

    /// <summary>
    /// Working board for Greedy and MinMax. It is refilled at the start of each call and is not
    /// modified by evaluation.
    /// </summary>
    AIChessBoard CopyMainChessBoard_ = new AIChessBoard();
    /// <summary>
    /// Scratch board for one MinMax line: the first move, then the rival's reply, then the
    /// follow-up. It is recopied from CopyMainChessBoard_ for each candidate.
    /// </summary>
    AIChessBoard CopyMinMaxChessBoard_ = new AIChessBoard();
    /// <summary>
    /// Scratch board that eval_move rebuilds from its input board on every call, so scoring a
    /// placement never alters the caller's board.
    /// </summary>
    AIChessBoard CopyEvalMoveCheddBoard_ = new AIChessBoard();

    public AILogic()
    {
        // Defaults: size weight 2, corner-difference weight 1, keep 5 candidates, and aggregate
        // weights 1 and 1. MinMax_2 later overwrites these values.
        Weights_.Add(2);     //权重集
        Weights_.Add(1);     //权重集
        Weights_.Add(5);     //权重集
        Weights_.Add(1);     //权重集
        Weights_.Add(1);     //权重集
    }

    //贪婪算法
    public BoardData Greedy(BattleActor selfActor, BattleActor rivalActor)
    {
        e_Camp currentCamp = selfActor.GetCamp();

        // Works on a copy of the live grid, so scoring candidates leaves the real game state
        // untouched.
        CopyMainChessBoard_.CopyFrom(BlockGirdManager.Instance);

        //找出当前棋盘可摆放的BoardData
        List<BoardData> allPlaceableBoardDataList = selfActor.GetCloneRemainBoardDataList();
        allPlaceableBoardDataList = CopyMainChessBoard_.GetAllPlaceableBoardData(allPlaceableBoardDataList, currentCamp);

        for (int i = 0; i < allPlaceableBoardDataList.Count; i++)
        {
            BoardData boardData = allPlaceableBoardDataList[i];

            int score = eval_move(boardData, Weights_, currentCamp, CopyMainChessBoard_);
            // The value -999 is the failure value from eval_move, returned when the placement
            // could not be written to the board. The whole search aborts with null.
            if (score == -999)
            {
                CopyMainChessBoard_.PrintData("mainChessBoard");
                return null;
            }

            boardData.SetEvalScore(score);
        }

        // Returns null if nothing is placeable; otherwise it returns a random pick among the
        // placements tied for the highest score.
        return GetMaxEvalScoreBoardData(allPlaceableBoardDataList);
    }

    private List<BoardData> GetCloneBoardDataList(List<BoardData> srcDataList)
    {
        // Builds a new list of new BoardData objects, so removing shapes from the result leaves
        // the caller's list unchanged.
        List<BoardData> dstDataList = new List<BoardData>();

        for (int i = 0; i < srcDataList.Count; i++)
        {
            BoardData srcBoardData = srcDataList[i];

            BoardData dstBoardData = new BoardData(srcBoardData.GetShapeType(), srcBoardData.GetClonePointsList());
            dstDataList.Add(dstBoardData);
        }

        return dstDataList;
    }
    //min-max算法
    public BoardData MinMax(e_Camp selfCamp, List<BoardData> selfBoardDataList, List<BoardData> rivalBoardDataList, AIChessBoard chessBoard)
    {
        e_Camp rivalCamp = GetOpponentCamp(selfCamp);
        
        // Copies the given board rather than the live grid, so MinMax can run on any AIChessBoard
        // state.
        CopyMainChessBoard_.CopyFrom(chessBoard);

        //第一步放置方块
        List<BoardData> myFirstStepBoardList = CopyMainChessBoard_.GetAllPlaceableBoardData(selfBoardDataList, selfCamp);
        for (int i = 0; i < myFirstStepBoardList.Count; i++)
        {
            BoardData boardData = myFirstStepBoardList[i];

            int score = eval_move(boardData, Weights_, selfCamp, CopyMainChessBoard_);

            //错误，放置方块的某个点有交叉
            if (score == -999)
            {
                CopyMainChessBoard_.PrintData("mainChessBoard");
                return null;
            }

            boardData.SetEvalScore(score);
        }
        //排序
        myFirstStepBoardList.Sort(new BoardDataComparer(e_BoardSortType.EvalScores));

        //..取出前5个
        List<BoardData> limitedMyFirstStepBoardList = new List<BoardData>();
        {
            // Walks backward from the end of the sorted list, taking Weights_[2] entries. With 8
            // candidates and a count of 5, it takes indices 7 down to 3. With 3 candidates, it
            // takes 2, 1 and 0, then stops on i < 0.
            int count = Weights_[2];
            for (int i = myFirstStepBoardList.Count - 1; i >= myFirstStepBoardList.Count - count; i--)
            {
                if (i < 0)
                {
                    break;
                }

                BoardData boardData = myFirstStepBoardList[i];
                limitedMyFirstStepBoardList.Add(boardData);
            }
        }
        //推演对抗结果
        List<BoardData> myCounterBoardList = new List<BoardData>();
        for (int i = 0; i < limitedMyFirstStepBoardList.Count; i++)
        {
            BoardData myFirstBoardData = limitedMyFirstStepBoardList[i];

            // Resets the line's board to the position before the first move, so each candidate is
            // played out independently.
            CopyMinMaxChessBoard_.CopyFrom(CopyMainChessBoard_);

            List<BoardData> myRemainBoardDataList = GetCloneBoardDataList(selfBoardDataList);
            CopyMinMaxChessBoard_.UpdateCamp(myFirstBoardData.GetPointsList(), selfCamp);
            // Every piece of the shape just played is dropped from the mover's remaining pieces
            // before the follow-up search.
            RemoveFromBoardDataList(myRemainBoardDataList, myFirstBoardData.GetShapeType());

            List<BoardData> rivalRemainBoardDateList = GetCloneBoardDataList(rivalBoardDataList);
            List<BoardData> rivalCounterBoardList = CopyMinMaxChessBoard_.GetAllPlaceableBoardData(rivalRemainBoardDateList, rivalCamp);
            // The rival answers with its highest-scoring placement, applied to the line's board.
            // If the rival has no placement at all, the search stops and returns this candidate
            // immediately, without trying the rest.
            if (rivalCounterBoardList.Count != 0)
            {
                for (int j = 0; j < rivalCounterBoardList.Count; j++)
                {
                    BoardData boardData = rivalCounterBoardList[j];

                    int score = eval_move(boardData, Weights_, rivalCamp, CopyMinMaxChessBoard_);

                    //错误，放置方块的某个点有交叉
                    if (score == -999)
                    {
                        CopyMinMaxChessBoard_.PrintData("minMax->testChessBoard");
                        return null;
                    }

                    boardData.SetEvalScore(score);
                }

                BoardData maxBoardData = GetMaxEvalScoreBoardData(rivalCounterBoardList);
                CopyMinMaxChessBoard_.UpdateCamp(maxBoardData.GetPointsList(), rivalCamp);
            }
            else
            {
                // 若不能摆方块，则返回原始数据
                return myFirstBoardData;
            }

            List<BoardData> mySecondBoardList = CopyMinMaxChessBoard_.GetAllPlaceableBoardData(myRemainBoardDataList, selfCamp);
            if (mySecondBoardList.Count != 0)
            {
                for (int k = 0; k < mySecondBoardList.Count; k++)
                {
                    BoardData boardData = mySecondBoardList[k];

                    int score = eval_move(boardData, Weights_, selfCamp, CopyMinMaxChessBoard_);

                    //错误，放置方块的某个点有交叉
                    if (score == -999)
                    {
                        CopyMinMaxChessBoard_.PrintData("minMax2_testChessBoard");
                        return null;
                    }

                    boardData.SetEvalScore(score);
                }
                BoardData maxBoardData = GetMaxEvalScoreBoardData(mySecondBoardList);

                // Example with MinMax_2's weights 1 and 2: a second-step best of 10 and a
                // first-step score of 11 give 1×10 + 2×11 = 32. This value replaces the
                // candidate's stored score.
                int aggScore = Weights_[3] * maxBoardData.GetEvalScore() + Weights_[4] * myFirstBoardData.GetEvalScore();

                myFirstBoardData.SetEvalScore(aggScore);

                myCounterBoardList.Add(myFirstBoardData);
            }
            else
            {
                // With no follow-up move, the candidate keeps its plain first-step score.
                myCounterBoardList.Add(myFirstBoardData);
            }
        }
        
        // Picks among candidates scored either by aggregate or by single step. It returns null if
        // no first-step candidate was placeable.
        return GetMaxEvalScoreBoardData(myCounterBoardList);
    }

    /// <summary>
    /// Keeps pieces whose size is at least the given value, in input order. It returns a new list,
    /// which is empty when none qualify.
    /// </summary>
    public List<BoardData> FilterBySize(int size, List<BoardData> boardDataList)
    {
        List<BoardData> list = new List<BoardData>();
        for (int i = 0; i < boardDataList.Count; i++)
        {
            BoardData boardData = boardDataList[i];

            if (boardData.GetSize() >= size)
            {
                list.Add(boardData);
            }
        }

        return list;
    }
    //最佳min-max算法
    public BoardData MinMax_2(e_Camp selfCamp, List<BoardData> selfBoardDataList, List<BoardData> rivalBoardDataList, AIChessBoard chessBoard)
    {
        // These assignments persist on the singleton, so later Greedy or MinMax calls also use
        // aggregate weight 2 at index 4.
        Weights_[0] = 2;
        Weights_[1] = 1;

        Weights_[2] = 5;
        Weights_[3] = 1;
        Weights_[4] = 2;

        BoardData bestBoardData = MinMax(selfCamp, selfBoardDataList, rivalBoardDataList, chessBoard);

        return bestBoardData;
    }

    public void RemoveFromBoardDataList(List<BoardData> boardDataList, e_ShapeType shapeType)
    {
        // Collects matches first and removes them afterwards, so the loop never changes the list
        // it is indexing. Every entry of the given shape type is removed.
        List<BoardData> removeList = new List<BoardData>();
        for (int i = 0; i < boardDataList.Count; i++)
        {
            BoardData boardData = boardDataList[i];
            if (boardData.GetShapeType() == shapeType)
            {
                removeList.Add(boardData);
            }
        }
        for (int i = 0; i < removeList.Count; i++)
        {
            boardDataList.Remove(removeList[i]);
        }
    }

    private BoardData GetMaxEvalScoreBoardData(List<BoardData> boardDataList)
    {
        int count = boardDataList.Count;
        if (count == 0)
        {
            return null;
        }

        int maxScore = Int32.MinValue;

        List<BoardData> maxEvalScoreList = new List<BoardData>();
        for (int i = 0; i < boardDataList.Count; i++)
        {
            BoardData boardData = boardDataList[i];
            int curScore = boardData.GetEvalScore();
            // Example: scores 3, 7, 7, 2. The 3 resets the list and is added, the first 7 clears
            // it and is added, the second 7 ties and is added, and the 2 is skipped. The result
            // holds both 7s.
            if (curScore > maxScore)
            {
                maxScore = curScore;
                maxEvalScoreList.Clear();
            }
            if (maxScore == curScore)
            {
                maxEvalScoreList.Add(boardData);
            }
        }

        return GetRandomBoardData(maxEvalScoreList);
    }

    private BoardData GetRandomBoardData(List<BoardData> dataList)
    {
        int count = dataList.Count;
        if (count == 0)
        {
            return null;
        }

        // Index comes from solsaTra.RandGet with the count as the bound; the caller expects it to
        // fall in 0..count-1.
        int randIndex = solsaTra.RandGet((uint)count);
        return dataList[randIndex];
    }

    private e_Camp GetOpponentCamp(e_Camp camp)
    {
        // Any camp other than Red maps to Red.
        return camp == e_Camp.Red ? e_Camp.Blue : e_Camp.Red;
    }

    private int eval_move(BoardData boardData, List<int> weights, e_Camp camp, AIChessBoard chessBoard)
    {
        CopyEvalMoveCheddBoard_.CopyFrom(chessBoard);

        bool ret = CopyEvalMoveCheddBoard_.UpdateCamp(boardData.GetPointsList(), camp);
        if (!ret)
        {
            CopyEvalMoveCheddBoard_.PrintData("eval_move");
            return -999;
        }

        int ourBlockCount = CopyEvalMoveCheddBoard_.RecalCornors(camp).Count;
        e_Camp opponentCamp = GetOpponentCamp(camp);
        int oppBlockCount = CopyEvalMoveCheddBoard_.RecalCornors(opponentCamp).Count;
        int difference = ourBlockCount - oppBlockCount;

        // Example with weights 2 and 1: a size-4 piece, 6 own corners and 3 opponent corners give
        // 2×4 + 1×(6−3) = 11.
        return weights[0] * boardData.GetSize() + weights[1] * difference;
    }
}
