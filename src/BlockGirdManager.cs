/*
 * Holds the battle grid of Block cells in one shared static instance and answers the questions
 * about laying a multi-cell piece on it. A dragged Board is snapped to grid cells by
 * GetContainsBlockBoardZone, which stores the snapped cells and their left-bottom anchor for later
 * reads. UpdateChessBoard then validates those cells, scores the move into the per-camp score map
 * and commits the camp to them. Legality follows a touch-at-a-corner, never-share-an-edge rule:
 * RecalPlaceableBlock marks seed cells, and the IsCanPlace* chain tries rotated and flipped
 * variants of each remaining shape from each seed, with an isGameOver flag that stops at the first
 * fit. The lower part drives guide-mode highlights and tag sprites from cell sprite names and the
 * three public coordinate lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BlockGirdManager
{

	/// <summary>
	/// Created when the type loads; methods of this class also call through it, for example
	/// ShowCombinePoint and SetGuidePlaceBoardImmediatelyUI. The grid and the scores therefore
	/// persist across boards until ResetForNextBoard clears them.
	/// </summary>
	public static BlockGirdManager Instance = new BlockGirdManager ();

	/// <summary>
	/// Indexed [row, column], with row in [0, RowNum) and column in [0, ColumnNum). Cells are
	/// filled by AddBlock, and slots never set stay null, which several of the scans below skip.
	/// </summary>
	private Block[,] BlockGird_ = new Block[BlockDefine.RowNum, BlockDefine.ColumnNum];
	/// <summary>
	/// Left-bottom local position of the most recent snapped cells; written by AttackBlockBoard and
	/// read through GetBoardControlAdjustPos.
	/// </summary>
	private Vector3 BoardControlAdjustPos_;
	/// <summary>
	/// Cells the board was last snapped to. Each snap replaces the list object rather than clearing
	/// it, so a list a caller obtained earlier keeps its contents.
	/// </summary>
	private List<Block> AttackBlockList_ = new List<Block>();
	/// <summary>
	/// Running totals per camp; an entry is created by the first Add*Scores call for that camp.
	/// </summary>
	private Dictionary<e_Camp, ScoresData> MapScoreData_ = new Dictionary<e_Camp, ScoresData>();
	/// <summary>
	/// Cleared at the start of every ProcBoardDataAccount and set only when that commit earns a
	/// positive additional reward.
	/// </summary>
	private bool HasAdditionalScoresCurTurn_ = false;

	/// <summary>
	/// No method here writes these three lists; ShowCombinePoint reads them to decide which
	/// can't-place marks and tags to show.
	/// </summary>
	public List<BlockCoordinate> NotPlaceableList_ = new List<BlockCoordinate>();
	public List<BlockCoordinate> RivalList_ = new List<BlockCoordinate>();
	public List<BlockCoordinate> SelfList_ = new List<BlockCoordinate>();

	public List<Block> ListRival_ = new List<Block>();
	public List<Block> ListSelf_ = new List<Block>();

	/// <summary>
	/// No bounds check; a row or column outside the grid throws IndexOutOfRangeException.
	/// </summary>
	public void AddBlock(int nRow, int nColumn, Block block)
	{
		BlockGird_ [nRow, nColumn] = block;
	}

	/// <summary>
	/// Scans window origins (i, j) in row-major order and collects the cells from (i-1, j-1) to
	/// (i+boardWidth, j+boardHeight), clipped to the grid. The first window whose padded pixel rect
	/// contains the board's rect is kept, and AttackBlockBoard then snaps the shape onto it.
	/// Returns that window, or an empty list when none fits. boardWidth comes from GetRowNum and
	/// spans rows; boardHeight spans columns.
	/// </summary>
	public List<Block> GetContainsBlockBoardZone(Board board, Transform localTransform, e_Camp camp)
	{
		// Sets every still-available cell back to Empty first, so the preview from an earlier drag
		// is wiped; cells already committed are unavailable and keep their camp.
		ResetBlockStatus ();

		int boardWidth = board.GetRowNum ();
		int boardHeight = board.GetColumnNum ();

		Block boardCornorBlock = board.GetBlockByLocalCoordinate (0, 0);
		int blockWidth = boardCornorBlock.GetWidth ();
		int blockHeight = boardCornorBlock.GetHeight ();
	
		List<Block> blockZoneList = new List<Block> ();
		for (int i = 0; i < BlockDefine.RowNum; i++) 
		{
			for (int j = 0; j < BlockDefine.ColumnNum; j++) 
			{
				// The window reaches one cell past the board on every side. For a board of 3 rows
				// by 2 columns at origin (4,5), it covers rows 3..7 and columns 4..7, up to 5x4 =
				// 20 cells.
				for (int row = i - 1; row < i + boardWidth + 1; row++)
				{
					if (row < 0 || row >= BlockDefine.RowNum)
					{
						continue;
					}

					for (int column = j - 1; column < j + boardHeight + 1; column++)
					{
						if (column < 0 || column >= BlockDefine.ColumnNum)
						{
							continue;
						}

						blockZoneList.Add(BlockGird_[row, column]);
					}
				}

				bool inZone = IsInZone(blockZoneList, board, blockWidth, blockHeight, localTransform);
				if (inZone)
				{
					// This break leaves only the column loop. A failed window is cleared, so a
					// non-empty list after the inner loop can only mean a match, and the check
					// below then leaves the row loop too.
					break;
				} else
				{
					blockZoneList.Clear();	
				}
			}

			if (blockZoneList.Count != 0)
			{
				break;
			}
		}
		
		// Runs even when no window matched. With an empty list GetNearestBlock returns null, so
		// AttackBlockBoard returns false and the previous anchor and attack list are left as they
		// were.
		AttackBlockBoard (blockZoneList, board, blockWidth, localTransform, camp);
		return blockZoneList;
	}

	/// <summary>
	/// Bounds-checked read: logs an error and returns null outside the grid, and also returns null
	/// for in-range slots that were never filled. The neighbour helpers near the end rely on this
	/// null to treat off-grid positions as absent.
	/// </summary>
	public Block GetBlock(int nRow, int nColumn)
	{
		if (IsOutofBound (nRow, nColumn)) 
		{
			Debug.LogError ("out of bound["+nRow+"]["+nColumn+"]");
			return null;
		}
		
		Block block = BlockGird_ [nRow, nColumn];
		return block;
	}

	private Vector3 GetLocalPosByTransform(Vector3 pos, Transform localTransform)
	{
		Vector3 localPoint = localTransform.InverseTransformPoint(pos);
		return localPoint;
	}

	/// <summary>
	/// Linear search for the list cell whose localPosition x/y is closest, by Euclidean distance
	/// with z ignored, to the center block's world position converted into localTransform space. A
	/// tie keeps the earlier cell, and an empty list returns null.
	/// </summary>
	private Block GetNearestBlock(List<Block> blockList, Block centerBlock, float blockLength, Transform localTransform)
	{
		float distance = float.MaxValue;
		Block nearBlock = null;

		Vector3 localPon = GetLocalPosByTransform (centerBlock.transform.position, localTransform);
		for (int i = 0; i < blockList.Count; i++) 
		{
			Vector2 srcPos = new Vector2(localPon.x, localPon.y); 
			Block block = blockList[i];
			Vector2 tarPos = new Vector2(block.transform.localPosition.x, block.transform.localPosition.y);
			float curDistance = Vector2.Distance(srcPos, tarPos);
			if (curDistance < distance)
			{
				distance = curDistance;
				nearBlock = block;
			}
		}

		return nearBlock;
	}

	/// <summary>
	/// Uses the grid cell nearest the board's local (0,0) cell as the anchor and offsets each of
	/// the shape's points by the anchor's row and column to find the target cells. For example,
	/// anchor (6,3) with point (1,2) targets cell (7,5). The found cells and their left-bottom
	/// corner are stored for the getters below.
	/// </summary>
	private bool AttackBlockBoard(List<Block> blockZoneList, Board board, float blockLength, Transform localTransform, e_Camp camp)
	{
		Block boardCornerBlock = board.GetBlockByLocalCoordinate (0, 0);
		if (null == boardCornerBlock)
		{
			Debug.LogError("impossible");
			return false;
		}
		
		Block centerBlock = GetNearestBlock(blockZoneList, boardCornerBlock, blockLength, localTransform);
		if (null == centerBlock)
		{
			return false;
		}
		
		BlockCoordinate coordinate = centerBlock.GetCoordinate();
		
		BoardData currentData = board.GetData();
		List<BlockCoordinate> listCoordinate = currentData.GetPointsList();
		
		List<Block> attachBlockList = new List<Block> ();
		for (int i = 0; i < listCoordinate.Count; i++) 
		{
			BlockCoordinate bc = listCoordinate[i];
			int row  = bc.Row + coordinate.Row;
			int column = bc.Column + coordinate.Column;
			// Offsets are not bounds-checked here; a point landing outside the grid throws
			// IndexOutOfRangeException instead of being skipped.
			Block block = BlockGird_[row, column];
			
			if (block != null)
			{
				attachBlockList.Add(block);	
			}
		}
		
		Vector3 adjustPos = GetAnchor_LeftBottom (attachBlockList);
		BoardControlAdjustPos_ = adjustPos;
		AttackBlockList_ = attachBlockList;
		return true;
	}

	public Vector3 GetBoardControlAdjustPos()
	{
		return BoardControlAdjustPos_;
	}

	public List<Block> GetAttackBlockList()
	{
		// Returns the stored list itself rather than a copy.
		return AttackBlockList_;
	}

	/// <summary>
	/// True as soon as one cell, looked up in the grid by its own coordinate, is marked placeable
	/// for the camp by the last RecalPlaceableBlock. An empty list returns false. The first
	/// off-grid cell or empty slot also returns false at once, without looking at later cells.
	/// </summary>
	public bool HasPlaceableBlock(List<Block> blockList, e_Camp camp)
	{
		if (blockList.Count == 0)
		{
			return false;
		}
		
		for (int i = 0; i < blockList.Count; i++) 
		{
			Block block = blockList[i];
			BlockCoordinate coordinate = block.GetCoordinate();
			int nRow = coordinate.Row;
			int nColumn = coordinate.Column;
			
			if (IsOutofBound(nRow, nColumn))
			{
				return false;
			}
			
			Block bk = BlockGird_[nRow, nColumn];
			if (null == bk)
			{
				return false;
			}
			
			if (bk.IsPlaceable(camp))
			{
				return true;
			}
		}
		
		return false;
	}

	/// <summary>
	/// True at the first occupied cell. It shares the early false return on an off-grid cell or
	/// empty slot with the two checks beside it, so cells after such an entry are never examined.
	/// </summary>
	public bool HasOverlapBlock(List<Block> blockList)
	{
		for (int i = 0; i < blockList.Count; i++) 
		{
			Block block = blockList[i];
			BlockCoordinate coordinate = block.GetCoordinate();
			int nRow = coordinate.Row;
			int nColumn = coordinate.Column;
			
			if (IsOutofBound(nRow, nColumn))
			{
				return false;
			}
			
			Block bk = BlockGird_[nRow, nColumn];
			if (null == bk)
			{
				return false;
			}
			
			if (!bk.IsEmpty())
			{
				return true;
			}
		}
		
		return false;
	}

	/// <summary>
	/// True at the first cell frozen for this camp; off-grid cells and empty slots stop the scan
	/// with false, as above.
	/// </summary>
	public bool HasFreezeBlock(List<Block> blockList, e_Camp camp)
	{
		for (int i = 0; i < blockList.Count; i++) 
		{
			Block block = blockList[i];
			BlockCoordinate coordinate = block.GetCoordinate();
			int nRow = coordinate.Row;
			int nColumn = coordinate.Column;
			
			if (IsOutofBound(nRow, nColumn))
			{
				return false;
			}
			
			Block bk = BlockGird_[nRow, nColumn];
			if (null == bk)
			{
				return false;
			}
			
			if (bk.IsFreezeForCurCamp(camp))
			{
				return true;
			}
		}
		
		return false;
	}

	/// <summary>
	/// Commit path. The checks run in this order: at least one cell must be a marked seed, none may
	/// be occupied, none frozen for the camp, and none may share an edge with the camp's own cells.
	/// Any failure logs and returns false with nothing changed.
	/// </summary>
	public bool UpdateChessBoard(List<Block> attchBlockList, e_Camp camp, e_Faction faction)
	{
		bool flag = HasPlaceableBlock (attchBlockList, camp);
		if (!flag) 
		{
			Debug.Log ("no placeableBlock");
			return false;
		}
		
		bool flag1 = HasOverlapBlock(attchBlockList);
		if (flag1)
		{
			Debug.Log ("hasOverlapBlock");
			return false;
		}
		
		bool freeze = HasFreezeBlock (attchBlockList, camp);
		if (freeze)
		{
			Debug.Log ("hasFreezeCurCamp");
			return false;	
		}
		
		bool adjcent = HasAdjacentBlock(attchBlockList, camp);
		if (adjcent)
		{
			Debug.Log("hasAdjacentBlock");
			return false; 
		}

		// Scoring must run before the cells are recoloured. GetCornorBlockCount checks edge
		// contact with the camp's cells, and once the new cells carry the camp, neighbouring cells
		// of the same piece would count against each other.
		ProcBoardDataAccount (camp, attchBlockList);

		for (int i = 0; i < attchBlockList.Count; i++) 
		{
			Block block = attchBlockList[i];
			if (block != null) 
			{
				BlockCoordinate coordinate = block.GetCoordinate ();
				UpdateBlockCamp (coordinate.Row, coordinate.Column, camp, e_BlockSize.Size_42x42, faction);
				// Marks the cell committed: ResetBlockStatus skips unavailable cells, so later
				// drags no longer clear its camp, and the sprite scans below only collect
				// available neighbours.
				block.SetAvailble(false);
				block.SetPlaceable(e_Camp.Empty, false);
			}
		}
		
		return true;
	}

	/// <summary>
	/// Takes the minimum x and the minimum y independently, so the result can be a corner that no
	/// single cell occupies, such as the inner corner of an L. An empty list gives (float.MaxValue,
	/// float.MaxValue, 0).
	/// </summary>
	public Vector3 GetAnchor_LeftBottom(List<Block> blockList)
	{
		float left = float.MaxValue;
		float bottom = float.MaxValue;
		
		for (int i = 0; i < blockList.Count; i++) 
		{
			Block block = blockList[i];
			Vector3 vecLocalPos = block.transform.localPosition;
			
			if (vecLocalPos.x < left)
			{
				left = vecLocalPos.x;
			}
			
			if (vecLocalPos.y < bottom)
			{
				bottom = vecLocalPos.y;
			}
		}
		
		return new Vector3 (left, bottom, 0);
	}

	/// <summary>
	/// left and bottom are the smallest truncated x and y of the cells converted into
	/// localTransform space. Width and height are the column and row counts of a BoardData built
	/// from the cells' coordinates, times the BlockDefine cell size. A window spanning 4 columns
	/// and 5 rows therefore gives 4*BlockWidth by 5*BlockHeight.
	/// </summary>
	private BoardRect GetBlockListContainer(List<Block> blockList, int blockWidth, int blockHeight, Transform localTransform)
	{
		int left = int.MaxValue;
		int bottom = int.MaxValue;
		
		BoardData data = new BoardData (e_ShapeType.Empty);
		
		for (int i = 0; i < blockList.Count; i ++) 
		{
			Block block = blockList[i];
			BlockCoordinate bc = block.GetCoordinate();
			data.AddPoint(bc.Row, bc.Column);

			Vector3 pos = localTransform.InverseTransformPoint(block.transform.position);
			int leftPos = (int)pos.x;
			int bottomPos = (int)pos.y;
			
			if (leftPos < left)
			{
				left = leftPos;
			}
			
			if (bottomPos < bottom)
			{
				bottom = bottomPos;
			}
		}
		
		int rowCount = data.GetRowNum ();
		int columnCount = data.GetColumnNum ();
		int width = columnCount * BlockDefine.BlockWidth;
		int height = rowCount * BlockDefine.BlockHeight;
		
		return new BoardRect (left, bottom, width, height);
	}

	private bool IsInZone(List<Block> blockList, Board board, int blockWidth, int blockHeight, Transform localTransform)
	{
		BoardRect boardRect = GetBlockListContainer (blockList, blockWidth, blockHeight, localTransform);
		// The window rect goes through AdjustExpand(5, 5) before the containment test, so the test
		// is run against the adjusted rect, not the raw cell bounds.
		boardRect.AdjustExpand (5, 5);
		BoardRect boardControlRect = board.GetBoardRect (localTransform);
		bool contain = boardRect.ContainsRect (boardControlRect);
		return contain;
	}

	/// <summary>
	/// Only cells still available are set back to Empty with the default size and no faction;
	/// committed cells are left alone.
	/// </summary>
	public void ResetBlockStatus()
	{
		for (int i = 0; i < BlockDefine.RowNum; i++) 
		{
			for (int j = 0; j < BlockDefine.ColumnNum; j++) 
			{
				Block block = BlockGird_[i, j];
				if (block != null)
				{
					if (!block.IsAvailble())
					{
						continue;	
					}

					block.UpdateCamp(e_Camp.Empty, e_BlockSize.Size_42x42, e_Faction.None);
				}
			}
		}
	}

	/// <summary>
	/// Half-open ranges: valid rows are 0..RowNum-1 and valid columns 0..ColumnNum-1; anything
	/// else, including negatives, is out of bound.
	/// </summary>
	public bool IsOutofBound(int nRow, int nColumn)
	{
		if (nRow < 0)
		{
			return true;
		}

		if (nRow >= BlockDefine.RowNum)
		{
			return true;
		}

		if (nColumn < 0)
		{
			return true;
		}

		if (nColumn >= BlockDefine.ColumnNum)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Off-grid positions simply count as having no block, so neighbour checks at the grid edge
	/// need no special case. A cell of the camp that is frozen for that same camp does not count
	/// either.
	/// </summary>
	public bool HasCampBlock(int nRow, int nColumn, e_Camp camp)
	{
		if (!IsOutofBound(nRow, nColumn))
		{
			Block block = BlockGird_[nRow, nColumn];

			if (block.GetCamp() == camp && !block.IsFreezeForCurCamp(camp))
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Checks the edge neighbours in the order column-1, column+1, row+1, row-1 and returns true on
	/// the first cell of the camp.
	/// </summary>
	public bool HasAdjacentBlock(int nCenterRow, int nCenterColumn, e_Camp camp)
	{
		int nLeftRow = nCenterRow;
		int nLeftColumn = nCenterColumn - 1;

		if (HasCampBlock(nLeftRow, nLeftColumn, camp))
		{
			return true;
		}

		int nRightRow = nCenterRow;
		int nRightColumn = nCenterColumn + 1;
		if (HasCampBlock(nRightRow, nRightColumn, camp))
		{
			return true;
		}
		
		int nTopRow = nCenterRow + 1;
		int nTopColumn = nCenterColumn;
		if (HasCampBlock(nTopRow, nTopColumn, camp))
		{
			return true;
		}

		int nBottomRow = nCenterRow - 1; 
		int nBottomColumn = nCenterColumn;
		if (HasCampBlock(nBottomRow, nBottomColumn, camp))
		{
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// True if any listed cell has an edge neighbour of the camp. Null entries are logged and
	/// skipped.
	/// </summary>
	public bool HasAdjacentBlock(List<Block> blockList, e_Camp camp)
	{
		for (int i = 0; i < blockList.Count; i++) 
		{
			Block centerBlock = blockList[i];
			if (null == centerBlock) 
			{
				Debug.LogError ("can not be here");
				continue;	
			}
			
			BlockCoordinate bc = centerBlock.GetCoordinate();
			if (HasAdjacentBlock(bc.Row, bc.Column, camp))
			{
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Same as the edge check, but for the four diagonal neighbours (row±1, column±1).
	/// </summary>
	public bool HasCornorBlock(int nCenterRow, int nCenterColumn, e_Camp camp)
	{

		int nLeftTopRow = nCenterRow + 1;
		int nLeftTopColumn = nCenterColumn - 1;

		if (HasCampBlock(nLeftTopRow, nLeftTopColumn, camp))
		{
			return true;
		}

		int nRightTopRow = nCenterRow + 1;
		int nRightTopColumn = nCenterColumn + 1;
		if (HasCampBlock(nRightTopRow, nRightTopColumn, camp))
		{
			return true;
		}

		int nLeftBottomRow = nCenterRow - 1;
		int nLeftBottomColumn = nCenterColumn - 1;
		if (HasCampBlock(nLeftBottomRow, nLeftBottomColumn, camp))
		{
			return true;
		}

		int nRightBottomRow = nCenterRow - 1; 
		int nRightBottomColumn = nCenterColumn + 1;
		if (HasCampBlock(nRightBottomRow, nRightBottomColumn, camp))
		{
			return true;
		}
		
		return false;	
	}

	/// <summary>
	/// Clears every cell's placeable mark, then re-marks the seeds. A seed holds no unfrozen red or
	/// blue piece, shares no edge with the camp, touches the camp at a corner or is a start cell,
	/// and is not frozen for the camp. For example, with the camp's only piece at (5,5), cell (6,6)
	/// qualifies but (5,6) does not. Only cells whose IsPlaceable reads back true after
	/// SetPlaceable are returned.
	/// </summary>
	public List<Block> RecalPlaceableBlock(e_Camp camp, bool nShowTag)
	{
		List<Block> blockList = new List<Block> ();

		for (int i = 0; i < BlockDefine.RowNum; i++) 
		{
			for (int j = 0; j < BlockDefine.ColumnNum; j++) 
			{
				Block block = BlockGird_[i, j];
				if (null == block) 
				{
					continue;
				}
								
				block.SetPlaceable(e_Camp.Empty, false);
				
				if (HasCampBlock(i, j, e_Camp.Red) || HasCampBlock(i, j, e_Camp.Blue))
				{
					continue;
				}
				
				if (HasAdjacentBlock(i, j, camp))
				{
					continue;	
				}
				
				if (!HasCornorBlock(i, j, camp) && !block.IsStartBlock())
				{
					continue;	
				}
				
				if (block.IsFreezeForCurCamp(camp))
				{
					continue;	
				}
				
				block.SetPlaceable(camp, nShowTag);
				
				if (block.IsPlaceable(camp))
				{
					blockList.Add(block);	
				}
			}
		}

		return blockList;
	}

	/// <summary>
	/// Off-grid positions and empty slots are ignored without any log.
	/// </summary>
	public void UpdateBlockCamp(int nRow, int nColumn, e_Camp camp, e_BlockSize blockSize, e_Faction faction)
	{
		if (IsOutofBound(nRow, nColumn))
		{
			return;
		}
		
		Block block = BlockGird_[nRow, nColumn];
		if (block != null) 
		{
			block.UpdateCamp(camp, blockSize, faction);
		}
	}

	/// <summary>
	/// For one seed cell, gathers the distinct fitting placements of every shape in turn. With
	/// isGameOver it returns after the first shape that fits, since only existence matters then.
	/// </summary>
	public List<BoardData> IsCanPlaceBoard(Block placeableBlock, List<BoardData> boardDataList, e_Camp camp, bool isGameOver)
	{
		List<BoardData> resultDataList = new List<BoardData> ();
		
		for (int i = 0; i < boardDataList.Count; i++) 
		{
			BoardData boardData = boardDataList[i];
			
			List<BoardData> tempList = IsCanPlaceBoardByRotateAndFlip(placeableBlock, boardData, camp, isGameOver);
			for (int j = 0; j < tempList.Count; j++) 
			{
				AddToBoardDataList(resultDataList, tempList[j]);
			}
			
			if (isGameOver && resultDataList.Count > 0)
			{
				return resultDataList;	
			}
		}
		
		return resultDataList;	
	}

	/// <summary>
	/// Logs each coordinate between begin and end markers that carry the tip text.
	/// </summary>
	public void PrintCoordList(string tip, List<BlockCoordinate> coordList)
	{
		Debug.Log ("//////////////////////" +tip+ "-->begin////////////////////");
		for (int i = 0; i < coordList.Count; i++) 
		{
			BlockCoordinate coord = coordList[i];
			Debug.Log("Row["+coord.Row+"], Column["+coord.Column+"]");
		}	
		Debug.Log ("//////////////////////" +tip+ "-->end//////////////////////");
	}

	/// <summary>
	/// Tries each point of the shape as the one laid on (nRow, nColumn), shifting all points by
	/// seed minus that point. For example, seed (4,4) with points (0,0),(0,1),(1,1) and point (0,1)
	/// chosen gives delta (4,3) and cells (4,3),(4,4),(5,4). Every cell must be on the grid, empty,
	/// not frozen for the camp and without an edge neighbour of the camp. Corner contact is not
	/// rechecked here, because the seed already supplies it.
	/// </summary>
	public List<BoardData> IsCanPlaceBoardByCoord(int nRow, int nColumn, List<BlockCoordinate> coordList, e_Camp camp, e_ShapeType shapeType, int nIndex, bool isGameOver)
	{		
		List<BoardData> dataList = new List<BoardData> ();
			
		for (int i = 0; i < coordList.Count; i++) 
		{
			BlockCoordinate coord = coordList[i];			
			int deltaRow = nRow - coord.Row;
			int deltaColumn = nColumn - coord.Column;
			
			BoardData boardData = new BoardData (shapeType);
			
			bool canPlace = true;
			
			for (int j = 0; j < coordList.Count; j++) 
			{
				BlockCoordinate tempCoord = coordList[j];
				
				int tempNRow = tempCoord.Row + deltaRow;
				int tempNColumn = tempCoord.Column + deltaColumn;
				
				// The point is added before the checks, so a rejected placement leaves a partial
				// BoardData behind; it is dropped because canPlace is false.
				boardData.AddPoint(tempNRow, tempNColumn);
				
				if (IsOutofBound(tempNRow, tempNColumn))
				{
					canPlace = false;
					break;
				}
				
				Block block = BlockGird_[tempNRow, tempNColumn];
				if (!block.IsEmpty())
				{
					canPlace = false;
					break;
				}
				
				if (block.IsFreezeForCurCamp(camp))
				{
					canPlace = false;
					break;	
				}
				
				bool hasAdjacent = HasAdjacentBlock(tempNRow, tempNColumn, camp);
				if (hasAdjacent)
				{
					canPlace = false;
					break;		
				}
			}
			
			if (canPlace)
			{
				AddToBoardDataList(dataList, boardData);
			}
			
			if (isGameOver && dataList.Count > 0)
			{
				return dataList;	
			}
		}
		
		return dataList;	
	}
	
	/// <summary>
	/// Keeps the first of any placements whose point lists IsEqual reports as equal. Each insert
	/// scans the whole list, so building a list of n entries costs about n squared comparisons.
	/// </summary>
	private void AddToBoardDataList(List<BoardData> boardDataList, BoardData data)
	{
		bool existed = false;
		for (int i = 0; i < boardDataList.Count; i++) 
		{
			BoardData tempData = boardDataList[i];
			if (tempData.IsEqual(data.GetPointsList()))
			{
				existed = true;
				break;	
			}
		}
		
		if (!existed)
		{
			boardDataList.Add (data);	
		}
	}

	/// <summary>
	/// Each of the four passes calls Rotate(true) on the caller's boardData itself, then adds a
	/// clone of that orientation plus horizontally and vertically flipped clones. That gives up to
	/// 12 variants, and symmetric shapes yield fewer after deduplication. Each variant is then
	/// tried at the seed through IsCanPlaceBoardByCoord.
	/// </summary>
	public List<BoardData> IsCanPlaceBoardByRotateAndFlip(Block placeableBlock, BoardData boardData, e_Camp camp, bool isGameOver)
	{
		List<BoardData> dataList = new List<BoardData> ();	
		List<BoardData> resultDataList = new List<BoardData> ();
		e_ShapeType shapeType = boardData.GetShapeType ();
		
		//recall 4 direction, flip horizontal and vertical
		for (int i = 0; i < 4; i++) 
		{
			//rotate
			boardData.Rotate(true);
			List<BlockCoordinate> originList = boardData.GetClonePointsList();
			BoardData nativeBoardData = new BoardData(shapeType, originList);
			AddToBoardDataList(resultDataList, nativeBoardData);
			
			//flip horizontal
			List<BlockCoordinate> oriList = boardData.GetClonePointsList();
			BoardData horizontalBoardData = new BoardData(shapeType, oriList);
			horizontalBoardData.Flip(true);
			AddToBoardDataList(resultDataList, horizontalBoardData);
			
			//flip vertical
			List<BlockCoordinate> originVList = boardData.GetClonePointsList();
			BoardData verticalBoardData = new BoardData(shapeType, originVList);
			verticalBoardData.Flip(false);
			AddToBoardDataList(resultDataList, verticalBoardData);
		}
		
		for (int i = 0; i < resultDataList.Count; i++) 
		{
			BlockCoordinate coordinate = placeableBlock.GetCoordinate();
			BoardData bd = resultDataList [i];
			// The shape type of the original boardData is used for every variant, and the
			// variant's index is passed as nIndex.
			List<BoardData> tempList = IsCanPlaceBoardByCoord(coordinate.Row, coordinate.Column, bd.GetPointsList(), camp, boardData.GetShapeType(), i, isGameOver);
			for (int j = 0; j < tempList.Count; j++) 
			{
				AddToBoardDataList(dataList, tempList[j]);
			}
			
			if (isGameOver && dataList.Count > 0)
			{
				return dataList;	
			}
		}
		
		return dataList;
	}

	/// <summary>
	/// A camp is out of moves when no remaining shape fits anywhere. The search runs in early-exit
	/// mode with tags hidden, but it still resets every cell's placeable mark through
	/// RecalPlaceableBlock.
	/// </summary>
	public bool IsCampGameOver(List<BoardData> boardDataList, e_Camp camp)
	{
		List<BoardData> resultDataList = GetAllPlaceableBoardData(boardDataList, camp, true, false);
		return (resultDataList.Count <= 0);
	}

	/// <summary>
	/// Returns empty when there are no shapes left or no seed cells; otherwise it returns the
	/// distinct placements found from each seed. In isGameOver mode it logs the first seed that
	/// fits and returns at once.
	/// </summary>
	public List<BoardData> GetAllPlaceableBoardData(List<BoardData> boardDataList, e_Camp camp, bool isGameOver, bool bShowTag)
	{
		List<BoardData> resultDataList = new List<BoardData> ();
		
		if (boardDataList.Count == 0)
		{
			Debug.Log ("there is no remain boarddata");
			return resultDataList;	
		}

		List<Block> placeableBlockList = RecalPlaceableBlock (camp, bShowTag);
		if (placeableBlockList.Count == 0)
		{
			Debug.Log ("there is no placeable position");
			return resultDataList;
		}
		
		for (int i = 0; i < placeableBlockList.Count; i++) 
		{
			Block block = placeableBlockList[i];
			List<BoardData> tempList = IsCanPlaceBoard(block, boardDataList, camp, isGameOver);
			
			for (int j = 0; j < tempList.Count; j++) 
			{
				AddToBoardDataList(resultDataList, tempList[j]);
			}
			
			if (isGameOver && resultDataList.Count > 0)
			{
				BlockCoordinate bc = block.GetCoordinate();
				GameLog.Log("camp["+camp+"], place on row["+bc.Row+"], column["+bc.Column+"]");
				
				return resultDataList;	
			}
		}
		
		return resultDataList;
	}

	/// <summary>
	/// Maps coordinates to grid cells, dropping off-grid ones; GetBlock logs an error for each one
	/// dropped.
	/// </summary>
	public List<Block> GetGirdBoardData(BoardData boardData)
	{
		List<Block> blockList = new List<Block> ();
		List<BlockCoordinate> coordList = boardData.GetPointsList ();
		for (int i = 0; i < coordList.Count; i++) 
		{
			BlockCoordinate coord = coordList[i];
			
			Block block = GetBlock (coord.Row, coord.Column);
			if (block != null) 
			{
				blockList.Add (block);	
			}
		}
		
		return blockList;
	}

	/// <summary>
	/// Counts the listed cells that touch the camp at a corner but share no edge with it. It is
	/// called with the rival camp to measure blocking and with the own camp to measure corner
	/// contacts.
	/// </summary>
	private int GetCornorBlockCount(List<Block> attchBlockList, e_Camp camp)
	{
		int count = 0;
		for (int i = 0; i < attchBlockList.Count; i++) 
		{
			Block block = attchBlockList[i];
			BlockCoordinate coord = block.GetCoordinate();
			if (HasCornorBlock(coord.Row, coord.Column, camp) && !HasAdjacentBlock(coord.Row, coord.Column, camp))
			{
				count++;	
			}
		}
		
		return count;
	}

	/// <summary>
	/// Base score is 10 per cell. The obstruct score is the number of piece cells that touch the
	/// rival at a corner without rival edge contact. The additional score is the own-corner count
	/// minus one. Example: 4 cells, 1 rival corner and 3 own corners give 40, 1 and 2, and the flag
	/// is set. With exactly one own corner, 0 is added and the flag stays false; with none, nothing
	/// is added.
	/// </summary>
	public void ProcBoardDataAccount(e_Camp camp, List<Block> attchBlockList)
	{
		HasAdditionalScoresCurTurn_ = false;
		int nameValue = attchBlockList.Count;
		int baseScores = nameValue * 10;
		AddBaseScores(camp, baseScores);
		GameLog.Log("Camp["+camp+"], 基础得分+["+baseScores+"]");
		
		// Any camp other than Red, including Empty, treats Red as the rival.
		e_Camp obstructsCamp = camp == e_Camp.Red ? e_Camp.Blue : e_Camp.Red;
		int obstructsValue = GetCornorBlockCount(attchBlockList, obstructsCamp);
		int obstructsScores = obstructsValue;
		AddObstructsRivalScores(camp, obstructsScores);
		GameLog.Log("Camp["+camp+"], 阻碍对手得分+["+obstructsScores+"]");
		
		int averageValue = GetCornorBlockCount (attchBlockList, camp);
		if (averageValue > 0)
		{
			int averageScores = averageValue - 1;
			AddAdditionalRewardScores(camp, averageScores);
			GameLog.Log("Camp["+camp+"], 额外得分+["+averageScores+"]");
			if (averageScores > 0)
			{
				HasAdditionalScoresCurTurn_ = true;
			}
		}
	}

	/// <summary>
	/// The three Add*Scores methods follow the same pattern: add to the existing entry, or create a
	/// ScoresData holding just this amount.
	/// </summary>
	public void AddBaseScores(e_Camp camp, int scores)
	{
		if (MapScoreData_.ContainsKey(camp))
		{
			MapScoreData_[camp].AddBaseScores(scores);
		}
		else
		{
			ScoresData scoresData = new ScoresData();
			scoresData.AddBaseScores(scores);
			MapScoreData_[camp] = scoresData;
		}
	}

	public void AddObstructsRivalScores(e_Camp camp, int scores)
	{
		if (MapScoreData_.ContainsKey(camp))
		{
			MapScoreData_[camp].AddObstructsRivalScores(scores);
		}
		else
		{
			ScoresData scoresData = new ScoresData();
			scoresData.AddObstructsRivalScores(scores);
			MapScoreData_[camp] = scoresData;
		}
	}

	public void AddAdditionalRewardScores(e_Camp camp, int scores)
	{
		if (MapScoreData_.ContainsKey(camp))
		{
			MapScoreData_[camp].AddAdditionalRewardScores(scores);
		}
		else
		{
			ScoresData scoresData = new ScoresData();
			scoresData.AddAdditionalRewardScores(scores);
			MapScoreData_[camp] = scoresData;
		}
	}

	/// <summary>
	/// When the camp has no entry, a fresh ScoresData is returned without being stored, so changes
	/// to it are lost.
	/// </summary>
	public ScoresData GetScoresData(e_Camp camp)
	{
		if (MapScoreData_.ContainsKey(camp))
		{
			return MapScoreData_[camp];
		}
		
		return new ScoresData();
	}

	/// <summary>
	/// Resets every filled cell and clears all scores. The additional-score flag, the anchor and
	/// the attack list keep their values.
	/// </summary>
	public void ResetForNextBoard()
	{
		for (int i = 0; i < BlockDefine.RowNum; i++) {
			for (int j = 0; j < BlockDefine.ColumnNum; j++) {
				Block block = BlockGird_[i, j];
				if (block != null) {
					block.ResetForNextBoard ();
				}
			}
		}
		
		MapScoreData_.Clear ();
	}

	public void ClearScore()
	{
		MapScoreData_.Clear ();
	}

	/// <summary>
	/// Uses the same formula as ProcBoardDataAccount but writes into a fresh ScoresData, touching
	/// neither the score map nor the flag, so it can preview a candidate placement. Off-grid
	/// coordinates are dropped before counting.
	/// </summary>
	public ScoresData GetAvailableScore(e_Camp camp, BoardData boardData)
	{
		ScoresData scoresData = new ScoresData ();
		
		List<Block> attchBlockList = GetGirdBoardData (boardData);
		
		int nameValue = attchBlockList.Count;
		int baseScores = nameValue * 10;
		scoresData.AddBaseScores(baseScores);
		e_Camp obstructsCamp = camp == e_Camp.Red ? e_Camp.Blue : e_Camp.Red;
		int obstructsValue = GetCornorBlockCount(attchBlockList, obstructsCamp);
		int obstructsScores = obstructsValue;
		scoresData.AddObstructsRivalScores(obstructsScores);
		
		int averageValue = GetCornorBlockCount (attchBlockList, camp);
		if (averageValue > 0)
		{
			int averageScores = averageValue - 1;
			scoresData.AddAdditionalRewardScores(averageScores);
		}
		
		return scoresData;	
	}

	/// <summary>
	/// Counts the distinct shape points that touch the rival at a corner. Unlike
	/// GetCornorBlockCount, it ignores whether the point also shares an edge with the rival.
	/// </summary>
	public int GetObstructRivalCornorCount(e_Camp camp, BoardData boardData)
	{
		List<BlockCoordinate> cornerCoordList = new List<BlockCoordinate>();
		e_Camp obstructsCamp = camp == e_Camp.Red ? e_Camp.Blue : e_Camp.Red;
		List<BlockCoordinate> curCoordList = boardData.GetPointsList();
		for (int i = 0; i < curCoordList.Count; i++) 
		{
			BlockCoordinate coord = curCoordList[i];
			if (HasCornorBlock(coord.Row, coord.Column, obstructsCamp) && !IsCoordInCoordList(coord, cornerCoordList))
			{
				cornerCoordList.Add(coord);
				
			}
		}

		return cornerCoordList.Count;
	}

	/// <summary>
	/// Counts the distinct grid cells at a corner of the shape that the shape neither covers nor
	/// touches along an edge, i.e. the new corner openings the shape creates. Whether those cells
	/// are occupied is not checked. A lone cell at (5,5) away from the edges yields 4.
	/// </summary>
	public int GetAvailbleCornorCount(e_Camp camp, BoardData boardData)
	{
		List<BlockCoordinate> cornerCoordList = new List<BlockCoordinate>();
		List<BlockCoordinate> curCoordList = boardData.GetPointsList();
		for (int i = 0; i < curCoordList.Count; i++) 
		{
			BlockCoordinate coord = curCoordList[i];
			List<Block> availableBlockList = GetCornorExceptInList(camp, coord, curCoordList);
			for (int j = 0; j < availableBlockList.Count; j++) 
			{
				Block block = availableBlockList[j];
				if (!IsCoordInCoordList(block.GetCoordinate() , cornerCoordList))
				{
					cornerCoordList.Add(block.GetCoordinate());
				}
			}
		}
		
		return cornerCoordList.Count;
	}

	/// <summary>
	/// Off-grid corners come back null from GetBlock, with an error log, and are skipped. A corner
	/// is kept only if it lies outside the shape and shares no edge with any shape cell.
	/// </summary>
	public List<Block> GetCornorExceptInList(e_Camp camp, BlockCoordinate coord, List<BlockCoordinate> curCoordList)
	{
		List<Block> blockList = new List<Block> ();
		
		//left-top
		Block left_top = GetBlock(coord.Row + 1, coord.Column - 1);
		if (left_top != null && !IsCoordInCoordList(left_top.GetCoordinate(), curCoordList) && !IsAdjacentCoordList(left_top.GetCoordinate(), curCoordList))
		{
			blockList.Add(left_top);	
		}
		
		//left-bottom
		Block left_bottom = GetBlock(coord.Row - 1, coord.Column - 1);
		if (left_bottom != null && !IsCoordInCoordList(left_bottom.GetCoordinate(), curCoordList) && !IsAdjacentCoordList(left_bottom.GetCoordinate(), curCoordList))
		{
			blockList.Add(left_bottom);	
		}
		
		//right-top
		Block right_top = GetBlock(coord.Row + 1, coord.Column + 1);
		if (right_top != null && !IsCoordInCoordList(right_top.GetCoordinate(), curCoordList) && !IsAdjacentCoordList(right_top.GetCoordinate(), curCoordList))
		{
			blockList.Add(right_top);	
		}

		//right-bottom
		Block right_bottom = GetBlock(coord.Row - 1, coord.Column + 1);
		if (right_bottom != null && !IsCoordInCoordList(right_bottom.GetCoordinate(), curCoordList) && !IsAdjacentCoordList(right_bottom.GetCoordinate(), curCoordList))
		{
			blockList.Add(right_bottom);	
		}				
		
		return blockList;	
	}

	private bool IsCoordInCoordList(BlockCoordinate coord, List<BlockCoordinate> curCoordList)
	{
		for (int i = 0; i < curCoordList.Count; i++) 
		{
			BlockCoordinate tempCoord = curCoordList[i];
			if (tempCoord.IsEqual(coord.Row, coord.Column))
			{
				return true;	
			}
		}
		
		return false;	
	}
	
	/// <summary>
	/// Neighbours are fetched through GetBlock, so off-grid ones are skipped, with an error log,
	/// and only on-grid neighbours are compared against the list.
	/// </summary>
	private bool IsAdjacentCoordList(BlockCoordinate coord, List<BlockCoordinate> curCoordList)
	{
		Block leftBlock = GetBlock(coord.Row, coord.Column - 1);
		if (leftBlock != null && IsCoordInCoordList(leftBlock.GetCoordinate(), curCoordList))
		{
			return true;
		}
		
		Block rightBlock = GetBlock(coord.Row, coord.Column + 1);
		if (rightBlock != null && IsCoordInCoordList(rightBlock.GetCoordinate(), curCoordList))
		{
			return true;	
		}
		
		Block topBlock = GetBlock(coord.Row + 1, coord.Column);
		if (topBlock != null && IsCoordInCoordList(topBlock.GetCoordinate(), curCoordList))
		{
			return true;	
		}
		
		Block bottomBlock = GetBlock(coord.Row - 1, coord.Column);
		if (bottomBlock != null && IsCoordInCoordList(bottomBlock.GetCoordinate(), curCoordList))
		{
			return true;	
		}
		
		return false;
	}

	public bool HasAdditionalScoresCurTurn()
	{
		return HasAdditionalScoresCurTurn_;	
	}

	/// <summary>
	/// Returns the live array, so writes through it change this grid directly.
	/// </summary>
	public Block[,] GetBlockGird()
	{
		return BlockGird_;
	}

	/// <summary>
	/// Returns the filled, non-empty cells in row-major order.
	/// </summary>
	public List<Block> GetNotEmptyBlock()
	{
		List<Block> blockList = new List<Block> ();
		for (int i = 0; i < BlockDefine.RowNum; i ++) {
			for (int j = 0; j < BlockDefine.ColumnNum; j++) {
				Block block = BlockGird_[i, j];
				if (null == block) {
					continue;
				}
				
				if (!block.IsEmpty ()) {
					blockList.Add (block);
				}
			}
		}
		
		return blockList;	
	}

	/// <summary>
	/// Union of the empty edge neighbours of every listed cell. Duplicates are detected by row and
	/// column, and the first occurrence keeps its place.
	/// </summary>
	public List<Block> GetAdjEmptyBlockList(List<Block> blockList)
	{
		List<Block> resultList = new List<Block> ();
		for (int i = 0; i < blockList.Count; i++) 
		{
			Block block = blockList[i];
			List<Block> emptyList = GetAdjEmptyBlock(block);
			for (int j = 0; j < emptyList.Count; j++) 
			{
				if (!HasCurBlock(resultList, emptyList[j]))
				{
					resultList.Add(emptyList[j]);	
				}
			}
		}

		return resultList;
	}

	private bool HasCurBlock(List<Block> blockList, Block block)
	{
		for (int i = 0; i < blockList.Count; i++) 
		{
			Block tempBlock = blockList[i];
			if (tempBlock.GetRow() == block.GetRow() && tempBlock.GetColumn() == block.GetColumn())
			{
				return true;	
			}
		}
		
		return false;
	}

	/// <summary>
	/// Edge neighbours that exist and are empty, in the order column-1, row+1, column+1, row-1.
	/// Off-grid positions come back null from GetBlock and are skipped.
	/// </summary>
	public List<Block> GetAdjEmptyBlock(Block curBlock)
	{
		List<Block> allBlockList = new List<Block> ();
		
		int nRow = curBlock.GetRow ();
		int nColumn = curBlock.GetColumn ();
		
		//left-column
		Block blockLeft = GetBlock (nRow, nColumn - 1);
		if (blockLeft != null && blockLeft.IsEmpty())
		{
			allBlockList.Add(blockLeft);	
		}
		
		//top-row
		Block blockTop = GetBlock (nRow + 1, nColumn);
		if (blockTop != null && blockTop.IsEmpty())
		{
			allBlockList.Add(blockTop);	
		}
		
		//right - column
		Block blockRight = GetBlock (nRow, nColumn + 1);
		if (blockRight != null && blockRight.IsEmpty())
		{
			allBlockList.Add(blockRight);	
		}
		
		Block bottom = GetBlock (nRow - 1, nColumn);
		if (bottom != null && bottom.IsEmpty())
		{
			allBlockList.Add(bottom);	
		}
		
		return allBlockList;
	}

	/// <summary>
	/// No bounds or null check; every coordinate must name a filled cell on the grid.
	/// </summary>
	public void SetGuidePlaceCanOrNotBoardUI(List<BlockCoordinate> list, bool canPlace, bool isShow = true)
	{
		for (int i = 0; i < list.Count; i++)
		{
			BlockGird_[list[i].Row, list[i].Column].UpdateGuideCanOrNotPlaceUI(canPlace, isShow);
		}
	}

    /// <summary>
    /// Same precondition as above; each listed cell is reset through UpdateEmptyCamp.
    /// </summary>
    public void ClearCannotPlaceUI(List<BlockCoordinate> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            BlockGird_[list[i].Row, list[i].Column].UpdateEmptyCamp();
        }
    }

    /// <summary>
    /// Commits guide-mode cells directly, bypassing the legality checks and scoring in
    /// UpdateChessBoard. Red takes the player's faction and any other camp the guide rival's. Cells
    /// are then marked unavailable and unplaceable, as a normal commit does.
    /// </summary>
    public void SetGuidePlaceBoardImmediatelyUI(List<BlockCoordinate> list, e_Camp camp)
    {
        for (int i = 0; i < list.Count; i++)
        {
            BlockGird_[list[i].Row, list[i].Column].UpdateGuideUIImmediately(camp);
			Instance.UpdateBlockCamp(list[i].Row, list[i].Column, camp,e_BlockSize.Size_42x42,  camp != e_Camp.Red?GameConfig.Instance.GetGuideBattleRivalFaction():Player.Instance.GetFaction());
			Block block = BlockGird_[list[i].Row, list[i].Column];
			block.SetAvailble(false);
			block.SetPlaceable(e_Camp.Empty, false);
        }
    }

	/// <summary>
	/// Determines whether this can place guide board the specified attchBlockList.
	/// </summary>
	/// <returns><c>true</c> if this instance can place guide board the specified attchBlockList; otherwise, <c>false</c>.</returns>
	/// <param name="attchBlockList">Attch block list.</param>
	public bool CanPlaceGuideBoard(List<Block> attchBlockList)
	{
		// Accepts the piece only when every snapped cell matches some coordinate of the current
		// guide step. A piece covering just part of those coordinates still passes, an empty
		// attchBlockList returns true, and a null coordinate list returns false.
		List<BlockCoordinate> blockCoords = Player.Instance.GuideDataMgr.GetCurSubGuideData().GetBlockCoodinationList();
		if (blockCoords != null)
		{
			for (int i = 0; i < attchBlockList.Count; i++)
			{
                bool equal = false;
				//j表示当前引导所设定的棋盘相应朝向所需要填入的方块数
				for (int j = 0; j < blockCoords.Count; j++)
				{
                    //row是不是相等
					bool rowEqual = blockCoords[j].Row == attchBlockList[i].GetRow();
                    //column是不是相等
					bool columnEqual = blockCoords[j].Column == attchBlockList[i].GetColumn();
                    //如果都相等
					if(rowEqual == true)
					{
						if(columnEqual == true)
						{
							equal = true;
							break;
						}
					}
				}
				if (false == equal)
				{
					return false;
				}
			}

			return true;
		}

		return false;
	}

	/// <summary>
	/// Builds a name fragment from the faction colour plus "1" for Red or "2" for any other camp;
	/// callers match it against sprite names with Contains. A faction outside the four cases gives
	/// only the digit. While the GuideMask UI is in the shown list, "blue" is returned regardless
	/// of camp and faction.
	/// </summary>
	private string GetBlockSpriteName(e_Camp camp, e_Faction faction)
	{
		if(UIManager.IsInShownList("GuideMask") == false)
		{
			string blockSpriteName = string.Empty;
			switch (faction)
			{
			case e_Faction.Air:
				blockSpriteName += "green";
				break;
			case e_Faction.Earth:
				blockSpriteName += "brown";
				break;
			case e_Faction.Fire:
                blockSpriteName += "red";
				break;
			case e_Faction.Water:
				blockSpriteName += "blue";
				break;
			}

			if (camp == e_Camp.Red)
			{
				return blockSpriteName + "1";
			}
			else
			{
				return blockSpriteName + "2";
			}
		}
		else
		{
			return "blue";
		}
	}

	/// <summary>
	/// First refreshes the placeable marks for the camp. It then collects the available edge
	/// neighbours of every cell whose background sprite contains the self camp's fragment for
	/// selfFaction. A coordinate beside several such cells is added once per cell, so the list can
	/// repeat entries.
	/// </summary>
	public List<BlockCoordinate> RecalStageCannotPlaceableBlock(e_Camp camp, e_Faction selfFaction)
	{
		List<Block> blockList = RecalPlaceableBlock (camp, false);
		List <BlockCoordinate>bcList = new List<BlockCoordinate> ();

		for (int i = 0; i < BlockDefine.RowNum; i++) 
		{
			for (int j = 0; j < BlockDefine.ColumnNum; j++) 
            {
                //如果方块颜色是对手方的，则不可放置。
				string blockSpriteName = GetBlockSpriteName(BattleActorManager.Instance.GetSelfCamp(), selfFaction);

				if (BlockGird_[i, j].GetBGSprite().Contains(blockSpriteName))
				{
					int[] iRow = { i + 1 , i - 1};
					int[] jColumn = { j + 1, j - 1 };
					for (int k = 0; k < iRow.Length; k++)
					{
						if (IsOutofBound(iRow[k], j) == false && BlockGird_[iRow[k], j].IsAvailble() == true)
						{
							bcList.Add(new BlockCoordinate(iRow[k], j));
						}
					}

					for(int k = 0; k < jColumn.Length; k++)
					{
						if (IsOutofBound(i, jColumn[k]) == false && BlockGird_[i, jColumn[k]].IsAvailble() == true)
						{
							bcList.Add(new BlockCoordinate(i, jColumn[k]));
						}
					}
				}
			}
		}

		return bcList;
	}

	/// <summary>
	/// Same scan, but it uses the player's faction and only counts cells that are themselves
	/// committed (not available).
	/// </summary>
	public List<BlockCoordinate> RecalCannotPlaceableBlock(e_Camp camp)
	{
		List<Block> blockList = RecalPlaceableBlock(camp, false);
		List<BlockCoordinate> bcList = new List<BlockCoordinate>();

		for (int i = 0; i < BlockDefine.RowNum; i++)
		{
			for (int j = 0; j < BlockDefine.ColumnNum; j++)
			{
                //如果方块颜色是对手方的，则不可放置。
				string blockSpriteName = GetBlockSpriteName(BattleActorManager.Instance.GetSelfCamp(), Player.Instance.GetFaction());

				if (!BlockGird_[i, j].IsAvailble() && BlockGird_[i, j].GetBGSprite().Contains(blockSpriteName))
				{
					int[] iRow = { i + 1, i - 1 };
					int[] jColumn = { j + 1, j - 1 };
					for (int k = 0; k < iRow.Length; k++)
					{
						if (IsOutofBound(iRow[k], j) == false && BlockGird_[iRow[k], j].IsAvailble() == true)
						{
							bcList.Add(new BlockCoordinate(iRow[k], j));
						}
					}

					for (int k = 0; k < jColumn.Length; k++)
					{
						if (IsOutofBound(i, jColumn[k]) == false && BlockGird_[i, jColumn[k]].IsAvailble() == true)
						{
							bcList.Add(new BlockCoordinate(i, jColumn[k]));
						}
					}
				}
			}
		}

		return bcList;
	}

	/// <summary>
	/// Clears the background sprite of every filled cell whose sprite name contains this fragment.
	/// </summary>
	public void HideAllBlockPlaceNotSprite()
	{
		for (int i = 0; i < BlockDefine.RowNum; i++)
		{
			for (int j = 0; j < BlockDefine.ColumnNum; j++)
			{
				Block block = BlockGird_[i, j];
				if (block == null)
				{
					continue;
				}

				if (block.GetBGSprite().Contains("waikuang_gaoliang_hong"))
				{
					block.SetBGSprite(string.Empty);
				}
			}
		}
	}

	public void HideAllBlockTag()
	{
		for (int i = 0; i < BlockDefine.RowNum; i++) 
		{
			for (int j = 0; j < BlockDefine.ColumnNum; j++) 
			{
				Block block = BlockGird_[i, j];
				if(null != block)
				{
					block.GetTagSprite().gameObject.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// No bounds check on the row and column. isSelf chooses the self or the rival camp for the tag
	/// sprite before the tag is shown.
	/// </summary>
	public void ShowBlockTag(bool isSelf, int nRow, int nColumn)
	{
		Block block = BlockGird_[nRow, nColumn];
		if(null != block)
		{
			e_Camp tagCamp = isSelf == true ? BattleActorManager.Instance.GetSelfCamp() : BattleActorManager.Instance.GetRivalCamp();
			block.SetTagSprite(tagCamp);
			block.GetTagSprite().gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// For each filled cell whose background sprite contains the camp and faction fragment, gathers
	/// its available corner neighbours (outer) and edge neighbours (inner). A lone matching cell at
	/// (5,5) gives outer (4,4),(4,6),(6,4),(6,6) and inner (4,5),(6,5),(5,4),(5,6). isCombine false
	/// returns inner; true returns outer minus any coordinate also found in inner. Both lists can
	/// repeat entries.
	/// </summary>
	public List<BlockCoordinate> GetPlaceableBlockList(e_Camp camp, e_Faction blockFaction, bool isCombine)
	{
		List<BlockCoordinate> bcOuterList = new List<BlockCoordinate>();
		List<BlockCoordinate> bcInnerList = new List<BlockCoordinate>();

		string blockSpriteName = GetBlockSpriteName(camp, blockFaction);

		for (int i = 0; i < BlockDefine.RowNum; i++)
		{
			for (int j = 0; j < BlockDefine.ColumnNum; j++)
			{
				Block block = BlockGird_[i, j];
				if (null == block)
				{
					continue;
				}

				if (BlockGird_[i, j].GetBGSprite().Contains(blockSpriteName))
				{
                    List<BlockCoordinate> oBcList = new List<BlockCoordinate>();
                    oBcList.Add(new BlockCoordinate(i - 1, j - 1));
                    oBcList.Add(new BlockCoordinate(i - 1, j + 1));
                    oBcList.Add(new BlockCoordinate(i + 1, j - 1));
                    oBcList.Add(new BlockCoordinate(i + 1, j + 1));
                    for (int k = 0; k < oBcList.Count; k++)
                    {
                        int iRow = oBcList[k].Row;
                        int jColumn = oBcList[k].Column;
                        if (IsOutofBound(iRow, jColumn) == false && BlockGird_[iRow, jColumn].IsAvailble() == true)
					    {
                            bcOuterList.Add(oBcList[k]);
					    }
                    }
                    oBcList.Clear();

					List<BlockCoordinate> iBcList = new List<BlockCoordinate>();
					iBcList.Add(new BlockCoordinate(i - 1, j));
					iBcList.Add(new BlockCoordinate(i + 1, j));
					iBcList.Add(new BlockCoordinate(i, j - 1));
					iBcList.Add(new BlockCoordinate(i, j + 1));
					for (int k = 0; k < iBcList.Count; k++)
					{
						int iRow = iBcList[k].Row;
                        int jColumn = iBcList[k].Column;
                        if (IsOutofBound(iRow, jColumn) == false && BlockGird_[iRow, jColumn].IsAvailble() == true)
						{
                            bcInnerList.Add(iBcList[k]);
						}
					}
				}
			}
		}

		if (isCombine == true)
		{
			for (int i = 0; i < bcOuterList.Count; i++)
			{
				int iRow = bcOuterList[i].Row;
				int jColumn = bcOuterList[i].Column;

				bool canPlace = false;

				for (int j = 0; j < bcInnerList.Count; j++)
				{
					if (bcInnerList[j].Row == iRow && bcInnerList[j].Column == jColumn)
					{
						canPlace = true;
						break;
					}
				}

				if (canPlace == true)
				{
					// Stepping i back after RemoveAt keeps the index on the element that moved
					// into slot i, so no entry is skipped.
					bcOuterList.RemoveAt(i);
					i--;
				}
			}

			return bcOuterList;
		}
		else
		{
			return bcInnerList;
		}
	}

	/// <summary>
	/// Shows can't-place marks on NotPlaceableList_, visible only while a tip item is in use. It
	/// then shows rival tags on RivalList_, skipping start cells and, while a tip item is in use,
	/// cells also in NotPlaceableList_. Self tags on SelfList_ are shown last.
	/// </summary>
	public void ShowCombinePoint()
	{
		//如果正在使用道具：选择，在不可放置的基础上再隐藏角标
		bool isUsingTipItems = BattleActorManager.Instance.GetIsUsingTipsItem();

        //隐藏不能放置的角标
        Instance.SetGuidePlaceCanOrNotBoardUI(NotPlaceableList_, false, isUsingTipItems);

        //显示对手方，不能放置的角标
        for (int i = 0; i < RivalList_.Count; i++)
        {
            int row = RivalList_[i].Row;
            int column = RivalList_[i].Column;

			if (BlockGird_[row, column].IsStartBlock())
			{
				continue;
			}

            if (isUsingTipItems == true)
            {
                bool contain = false;
                for (int j = 0; j < NotPlaceableList_.Count; j++)
                {
                    if (row == NotPlaceableList_[j].Row && column == NotPlaceableList_[j].Column)
                    {
                        contain = true;
                        break;
                    }
                }

                if (contain == true)
                {
                    continue;
                }
            }
            ShowBlockTag(false, row, column);
        }

        //显示砖块可以扩充的位置
        for (int i = 0; i < SelfList_.Count; i++)
        {
            ShowBlockTag(true, SelfList_[i].Row, SelfList_[i].Column);
        }
	}
}
