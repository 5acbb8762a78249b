/*
 * Keeps an AI-side copy of the board as a RowNum by ColumnNum grid of AIBlock cells, each holding
 * its owning camp, start-corner flag, placeable camp and freeze state. A board is filled from the
 * game's BlockGirdManager or from another AIChessBoard through CopyFrom, which must reset first
 * because a cell refuses a new camp once occupied. Move search runs through
 * GetAllPlaceableBoardData: RecalCornors finds empty cells that touch an own piece diagonally (or
 * are start corners) but none orthogonally, then every rotation and flip of each shape is tried
 * with each of its cells anchored on such a corner. Results are kept unique by comparing point
 * lists.
 */
using System.Collections.Generic;
using UnityEngine;


public class AIBlock
{
    /// <summary>
    /// Stays Empty until a piece is placed; only a call to UpdateCamp with Empty can turn an
    /// occupied cell back.
    /// </summary>
    private e_Camp          Camp_ = e_Camp.Empty;
    private bool            IsStartBlock_ = false;
    /// <summary>
    /// Camp for which the cell was last marked as a usable corner, by UpdateCamp or SetPlaceable;
    /// Empty means none.
    /// </summary>
    private e_Camp          PlaceableCamp_ = e_Camp.Empty;
    private e_FreezeType    FreezeType_ = e_FreezeType.None;
    private BlockCoordinate Coord_ = new BlockCoordinate(0, 0);

    public AIBlock(int row, int column, e_Camp camp, bool isStart, e_FreezeType freezeType)
    {
        Coord_.Row = row;
        Coord_.Column = column;
        Camp_ = camp;
        IsStartBlock_ = isStart;
        FreezeType_ = freezeType;
    }

    public BlockCoordinate GetCoord() { return Coord_; }

    // 不能将陷阱或有棋子的方块增加到AI路径内。
    public bool UpdateCamp(e_Camp camp, bool isStartCornor = false, e_Camp placeableCamp = e_Camp.Empty, e_FreezeType freezeType = e_FreezeType.None)
    {
        // Passing Empty always succeeds and overwrites every field, which is how Reset clears a
        // cell whatever it held.
        if (e_Camp.Empty == camp)
        {
            Camp_ = camp;
            IsStartBlock_ = isStartCornor;
            PlaceableCamp_ = placeableCamp;
            FreezeType_ = freezeType;

            return true;
        }

        // A non-empty camp is accepted only on an empty cell; a second placement on the same cell
        // is refused with a logged error and false.
        if (e_Camp.Empty == Camp_)
        {
            Camp_ = camp;
            IsStartBlock_ = isStartCornor;
            PlaceableCamp_ = placeableCamp;
            FreezeType_ = freezeType;

            return true;
        }

        GameLog.LogError("方块[" + Coord_.Row + "][" + Coord_.Column + "]不为空,不能更新阵营信息,当前camp[" + Camp_ + "], 参数camp[" + camp + "]");
        return false;
    }

    // 初始化之后的camp为empty, 放置方块之后,camp等于放置的方块camp. 不切换回empty.
    public e_Camp GetCamp() { return Camp_; }

    // 是否有棋子.
    public bool IsEmpty() { return e_Camp.Empty == Camp_; }

    // 是否是起始角落.
    public bool IsStartBlock() { return IsStartBlock_; }

    // 是否是可以放置的角落.
    // false, 表示有敌方棋子.
    public bool IsPlaceable(e_Camp camp)
    {
        return PlaceableCamp_ == camp;
    }

    // 设置为可放置方块的角落.
    public void SetPlaceable(e_Camp placeableCamp)
    {
        // An empty start corner keeps the placeable camp it received through UpdateCamp, so this
        // call leaves it unchanged; every other cell takes the new value.
        if (IsStartBlock_ == true && Camp_ == e_Camp.Empty)
        {

        }
        else
        {
            PlaceableCamp_ = placeableCamp;
        }
    }

    public e_Camp GetPlaceableCamp()
    {
        return PlaceableCamp_;
    }

    public void SetFreezeType(e_FreezeType freezeType)
    {
        FreezeType_ = freezeType;
    }

    public e_FreezeType GetFreezeType()
    {
        return FreezeType_;
    }

    public bool IsFreezeForCurCamp(e_Camp camp)
    {
        // BothUnavailable blocks either camp; the Red and Blue variants block only the named camp,
        // so a RedUnavailable cell is still open to Blue.
        if (e_FreezeType.BothUnavailable == FreezeType_)
        {
            return true;
        }

        if (e_FreezeType.RedUnavailable == FreezeType_ && e_Camp.Red == camp)
        {
            return true;
        }

        if (e_FreezeType.BlueUnavailable == FreezeType_ && e_Camp.Blue == camp)
        {
            return true;
        }

        return false;
    }
}

public class AIChessBoard
{
    /// <summary>
    /// Indexed [row, column]; every slot is filled in the constructor, so GetAIBlock returns null
    /// only for coordinates outside the grid.
    /// </summary>
    private AIBlock[,] BlockGird_ = new AIBlock[BlockDefine.RowNum, BlockDefine.ColumnNum];

    public AIChessBoard()
    {
        for (int i = 0; i < BlockDefine.RowNum; ++i)
        {
            for (int j = 0; j < BlockDefine.ColumnNum; ++j)
            {
                BlockGird_[i, j] = new AIBlock(i, j, e_Camp.Empty, false, e_FreezeType.None);
            }
        }
    }

    public void Reset()
    {
        for (int i = 0; i < BlockDefine.RowNum; ++i)
        {
            for (int j = 0; j < BlockDefine.ColumnNum; ++j)
            {
                // Clearing with Empty goes through the branch of AIBlock.UpdateCamp that always
                // succeeds, so no cell keeps an old camp or flag.
                UpdateCamp(i, j, e_Camp.Empty, false, e_Camp.Empty, e_FreezeType.None);
            }
        }
    }

    public void CopyFrom(BlockGirdManager mgr)
    {
        // Reset must come first: AIBlock.UpdateCamp refuses a non-empty camp on an occupied cell,
        // so copying over a used board without it would log errors and keep stale pieces.
        Reset();
        for (int i = 0; i < BlockDefine.RowNum; ++i)
        {
            for (int j = 0; j < BlockDefine.ColumnNum; ++j)
            {
                Block block = mgr.GetBlock(i, j);
                UpdateCamp(i, j, block.GetCamp(), block.IsStartBlock(), block.GetPlaceableCamp(), block.GetFreezeType());
            }
        }
    }

    public void CopyFrom(AIChessBoard chessBoard)
    {
        // Same reset-then-copy order as the other overload; start, placeable and freeze state are
        // copied along with the camp.
        Reset();
        for (int i = 0; i < BlockDefine.RowNum; ++i)
        {
            for (int j = 0; j < BlockDefine.ColumnNum; ++j)
            {
                AIBlock block = chessBoard.GetAIBlock(i, j);
                UpdateCamp(i, j, block.GetCamp(), block.IsStartBlock(), block.GetPlaceableCamp(), block.GetFreezeType());
            }
        }
    }

    public bool UpdateCamp(List<BlockCoordinate> coordList, e_Camp camp)
    {
        // Stops at the first cell that fails; cells before it stay updated, and every updated cell
        // gets the default start, placeable and freeze values.
        for(int i = 0; i < coordList.Count; ++i)
        {
            BlockCoordinate coord = coordList[i];
            bool bSuccess = UpdateCamp(coord.Row, coord.Column, camp);
            if (false == bSuccess)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Out-of-range coordinates are logged and give false instead of throwing.
    /// </summary>
    public bool UpdateCamp(int nRow, int nColumn, e_Camp camp, bool isStartCornor = false, e_Camp placeableCamp = e_Camp.Empty, e_FreezeType freezeType = e_FreezeType.None)
    {
        AIBlock block = GetAIBlock(nRow, nColumn);
        if (null == block)
        {
            GameLog.LogError("row[" + nRow + "], column[" + nColumn + "]为空!!!");
            return false;
        }

        return block.UpdateCamp(camp, isStartCornor, placeableCamp, freezeType);
    }

    public AIBlock GetAIBlock(int nRow, int nColumn)
    {
        if (IsOutofBound(nRow, nColumn))
        {
            return null;
        }

        return BlockGird_[nRow, nColumn];
    }

    public bool IsOutofBound(int nRow, int nColumn)
    {
        if (nRow < 0 || nRow >= BlockDefine.RowNum)
        {
            return true;
        }

        if (nColumn < 0 || nColumn >= BlockDefine.ColumnNum)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Collects the cells where camp may begin a new piece: held by neither camp, no orthogonal
    /// contact with camp, a diagonal piece of camp or a start corner, and not frozen for camp. With
    /// Red only at (4,4), cell (5,5) qualifies for Red while (4,5) does not, since it touches (4,4)
    /// orthogonally.
    /// </summary>
    public List<AIBlock> RecalCornors(e_Camp camp)
    {
        List<AIBlock> placeableCornerList = new List<AIBlock>();

        for (int i = 0; i < BlockDefine.RowNum; ++i)
        {
            for (int j = 0; j < BlockDefine.ColumnNum; ++j)
            {
                AIBlock block = GetAIBlock(i, j);
                if (null == block)
                {
                    continue;
                }

                // HasCampBlock ignores a piece frozen for its own camp, so such a cell is not
                // treated as occupied by these two checks.
                if (HasCampBlock(i, j, e_Camp.Red))
                {
                    continue;
                }

                if (HasCampBlock(i, j, e_Camp.Blue))
                {
                    continue;
                }

                if (HasAdjacentBlock(i, j, camp))
                {
                    continue;
                }

                // 如果不是自己角落，并且不是起始角落.
                if (false == HasCornorBlock(i, j, camp) && false == block.IsStartBlock())
                {
                    continue;
                }

                if (block.IsFreezeForCurCamp(camp))
                {
                    continue;
                }

                // This writes into the block, so each call changes board state; the IsPlaceable
                // check below keeps out an empty start corner whose stored placeable camp differs
                // from camp.
                block.SetPlaceable(camp);

                if (block.IsPlaceable(camp))
                {
                    placeableCornerList.Add(block);
                }
            }
        }

        return placeableCornerList;
    }

    /// <summary>
    /// Looks at the four diagonal neighbours; cells off the board count as having no piece.
    /// </summary>
    public bool HasCornorBlock(int nCenterRow, int nCenterColumn, e_Camp camp)
    {
        {
            int nRow = nCenterRow + 1;
            int nColumn = nCenterColumn - 1;

            if (HasCampBlock(nRow, nColumn, camp))
            {
                return true;
            }
        }

        {
            int nRow = nCenterRow + 1;
            int nColumn = nCenterColumn + 1;

            if (HasCampBlock(nRow, nColumn, camp))
            {
                return true;
            }
        }

        {
            int nRow = nCenterRow - 1;
            int nColumn = nCenterColumn - 1;

            if (HasCampBlock(nRow, nColumn, camp))
            {
                return true;
            }
        }

        {
            int nRow = nCenterRow - 1;
            int nColumn = nCenterColumn + 1;

            if (HasCampBlock(nRow, nColumn, camp))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// True only for an in-bounds cell owned by camp that is not frozen for that camp.
    /// </summary>
    public bool HasCampBlock(int nRow, int nColumn, e_Camp camp)
    {
        if (IsOutofBound(nRow, nColumn))
        {
            return false;
        }

        AIBlock block = BlockGird_[nRow, nColumn];
        if (block.GetCamp() != camp)
        {
            return false;
        }

        if (block.IsFreezeForCurCamp(camp))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Checks the four orthogonal neighbours, with off-board cells counting as holding no piece of
    /// camp.
    /// </summary>
    public bool HasAdjacentBlock(int nCenterRow, int nCenterColumn, e_Camp camp)
    {
        {
            int nRow = nCenterRow;
            int nColumn = nCenterColumn - 1;

            if (HasCampBlock(nRow, nColumn, camp))
            {
                return true;
            }
        }

        {
            int nRow = nCenterRow;
            int nColumn = nCenterColumn + 1;

            if (HasCampBlock(nRow, nColumn, camp))
            {
                return true;
            }
        }

        {
            int nRow = nCenterRow + 1;
            int nColumn = nCenterColumn;

            if (HasCampBlock(nRow, nColumn, camp))
            {
                return true;
            }
        }

        {
            int nRow = nCenterRow - 1;
            int nColumn = nCenterColumn;

            if (HasCampBlock(nRow, nColumn, camp))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// True if any listed block has an orthogonal neighbour of camp; null entries are logged and
    /// skipped.
    /// </summary>
    public bool HasAdjacentBlock(List<Block> blockList, e_Camp camp)
    {
        for (int i = 0; i < blockList.Count; ++i)
        {
            Block block = blockList[i];
            if(null == block)
            {
                Debug.LogError("can not be here");
                continue;
            }

            BlockCoordinate v2Cood = block.GetCoordinate();
            bool bAdjacen = HasAdjacentBlock(v2Cood.Row, v2Cood.Column, camp);
            if (true == bAdjacen)
            {
                return true;
            }
        }

        return false;
    }

    // 所有的可放置板块列表;
    // 外部保证boardDataList和cornorList中的所有BoardData的shapeType都是一样的类型，例如都是IShape等等.
    public List<BoardData> GetAllPlaceableBoardData(List<BoardData> boardDataList, e_Camp camp)
    {
        List<BoardData> placeableBoardDataList = new List<BoardData>();

        if (boardDataList.Count == 0)
        {
            Debug.Log("there is no remain boarddata");
            return placeableBoardDataList;
        }

        // Corners are recalculated on every call, which also rewrites the placeable camp of each
        // qualifying block.
        List<AIBlock> cornorList = RecalCornors(camp);
        if (cornorList.Count == 0)
        {
            Debug.Log("there is no placeable position");
            return placeableBoardDataList;
        }

        // Each corner is tried against every shape; placements reached from different corners are
        // merged, so the result holds each distinct set of cells once.
        for (int i = 0; i < cornorList.Count; ++i)
        {
            AIBlock block = cornorList[i];

            List<BoardData> boardDatas = IsCanPlaceBoard(block, boardDataList, camp);
            for (int j = 0; j < boardDatas.Count; ++j)
            {
                AddToBoardDataList(placeableBoardDataList, boardDatas[j]);
            }
        }

        return placeableBoardDataList;
    }

    // 某个角落是不是可以放置某种类型的板块;
    public List<BoardData> IsCanPlaceBoard(AIBlock placeableBlock, List<BoardData> boardDataList, e_Camp camp)
    {
        List<BoardData> placeableBoardList = new List<BoardData>();

        for (int i = 0; i < boardDataList.Count; ++i)
        {
            BoardData boardData = boardDataList[i];

            List<BoardData> cannedPlaceablePointsList = IsCanPlaceBoardByRotateAndFlip(placeableBlock, boardData, camp);
            for (int j = 0; j < cannedPlaceablePointsList.Count; ++j)
            {
                AddToBoardDataList(placeableBoardList, cannedPlaceablePointsList[j]);
            }
        }

        return placeableBoardList;
    }

    public List<BoardData> IsCanPlaceBoardByRotateAndFlip(AIBlock placeableBlock, BoardData boardData, e_Camp camp)
    {
        List<BoardData> placeableBoardList = new List<BoardData>();

        List<BoardData> rotateAndFlipPointsList = new List<BoardData>();

        e_ShapeType   shapeType = boardData.GetShapeType();

        // Four passes each record the rotated shape plus a horizontal and a vertical flip of it,
        // up to twelve orientations; symmetric shapes give fewer because duplicates are dropped by
        // point list.
        for (int i = 0; i < 4; ++i)
        {
            // rotate
            boardData.Rotate(true);
            {
                // Rotate above acts on the caller's boardData itself, so the shape passed in is
                // changed by this method; each recorded variant is built from a cloned point list
                // instead.
                List<BlockCoordinate> pointsList = boardData.GetClonePointsList();
                BoardData rotateData = new BoardData(shapeType, pointsList);
                AddToBoardDataList(rotateAndFlipPointsList, rotateData);
            }

            // horizon flip
            {
                List<BlockCoordinate> pointsList = boardData.GetClonePointsList();

                BoardData horizonFilpData = new BoardData(shapeType, pointsList);
                horizonFilpData.Flip(true);     // true为横向翻转.

                AddToBoardDataList(rotateAndFlipPointsList, horizonFilpData);
            }

            // vertical flip
            {
                List<BlockCoordinate> pointsList = boardData.GetClonePointsList();

                BoardData verticalFilpData = new BoardData(shapeType, pointsList);
                verticalFilpData.Flip(false);

                AddToBoardDataList(rotateAndFlipPointsList, verticalFilpData);
            }
        }

        // Every orientation is tested against the same corner, with the shape type taken from the
        // original boardData.
        for (int i = 0; i < rotateAndFlipPointsList.Count; ++i)
        {
            BlockCoordinate coord = placeableBlock.GetCoord();
            BoardData coordList = rotateAndFlipPointsList[i];
            List<BoardData> boardList = IsCanPlaceBoardByCoord(coord.Row, coord.Column, coordList.GetPointsList(), camp, boardData.GetShapeType(), i);
            for (int j = 0; j < boardList.Count; ++j)
            {
                AddToBoardDataList(placeableBoardList, boardList[j]);
            }
        }

        return placeableBoardList;
    }

    private void AddToBoardDataList(List<BoardData> boardDataList, BoardData data)
    {
        // Linear search comparing point lists with IsEqual, so each insertion costs one comparison
        // per entry already present.
        bool isExisted = false;
        for (int i = 0; i < boardDataList.Count; ++i)
        {
            BoardData boardData = boardDataList[i];
            if (boardData.IsEqual(data.GetPointsList()))
            {
                isExisted = true;
                break;
            }
        }

        if (false == isExisted)
        {
            boardDataList.Add(data);
        }
    }

    /// <summary>
    /// Tries each cell of the shape as the one placed on (nRow, nColumn) and keeps placements whose
    /// every cell is on the board, empty, not frozen for camp and free of orthogonal contact with
    /// camp.
    /// </summary>
    public List<BoardData> IsCanPlaceBoardByCoord(int nRow, int nColumn, List<BlockCoordinate> coordList,
        e_Camp camp, e_ShapeType shapeType, int nIndex)
    {
        List<BoardData> boardDataList = new List<BoardData>();

        for (int i = 0; i < coordList.Count; ++i)
        {
            BlockCoordinate placeableCoord = coordList[i];

            // 偏移。
            int nRowOffset = nRow - placeableCoord.Row;
            // Example: corner (5,3) and shape points (0,0), (0,1), (1,0) anchored on (0,1) give
            // offset (5,2), so the cells tried are (5,2), (5,3) and (6,2).
            int nColumnOffset = nColumn - placeableCoord.Column;

            BoardData boardData = new BoardData(shapeType);

            bool bFinded = true;
            for (int j = 0; j < coordList.Count; ++j)
            {
                BlockCoordinate shapeCoord = coordList[j];


                int nNewRow = shapeCoord.Row + nRowOffset;
                int nNewColumn = shapeCoord.Column + nColumnOffset;

                // The point is added before the bound check; a failed candidate is not kept, so
                // its partial point list never matters.
                boardData.AddPoint(nNewRow, nNewColumn);
                if (IsOutofBound(nNewRow, nNewColumn))
                {
                    bFinded = false;
                    break;
                }

                AIBlock block = BlockGird_[nNewRow, nNewColumn];
                // When reached through GetAllPlaceableBoardData the anchor is a corner from
                // RecalCornors, which already supplies the required diagonal contact; this loop
                // only rules cells out.
                if (false == block.IsEmpty())
                {
                    bFinded = false;
                    break;
                }

                if (block.IsFreezeForCurCamp(camp))
                {
                    bFinded = false;
                    break;
                }

                // 检测是否与自己颜色相邻.
                bool bAdjacent = HasAdjacentBlock(nNewRow, nNewColumn, camp);
                if (true == bAdjacent)
                {
                    bFinded = false;
                    break;
                }
            }

            // 这样可以不用排序了.
            if (bFinded)
            {
                AddToBoardDataList(boardDataList, boardData);
            }
        }

        return boardDataList;
    }

    public void PrintData(string tip)
    {
        GameLog.Log("==========================[" + tip + "]begin=================================");
        // Rows print from the highest index down, so row 0 is the last line; each cell shows its
        // camp letter (_, B or R) then its zero-padded row and column, such as R(03,07).
        for (int i = BlockDefine.RowNum - 1; i >= 0; --i)
        {
            string strRow = string.Empty;
            for (int j = 0; j < BlockDefine.ColumnNum; ++j)
            {
                AIBlock block = BlockGird_[i, j];
                switch (block.GetCamp())
                {
                    case e_Camp.Empty:
                        strRow += "_";
                        break;
                    case e_Camp.Blue:
                        strRow += "B";
                        break;
                    case e_Camp.Red:
                        strRow += "R";
                        break;
                    default:
                        break;
                }

                strRow += string.Format("({0:00},{1:00})", i, j);
                strRow += "  ";
            }

            GameLog.Log(strRow);
        }
        GameLog.Log("==========================[" + tip + "]end=================================");
        GameLog.Log("====================================================================");
    }

}
