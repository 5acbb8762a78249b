/*
 * Models puzzle pieces as lists of grid cells given relative to an origin cell at row 0, column 0.
 * BlockCoordinate is a mutable row-and-column pair. BoardData holds a piece's cells plus scoring
 * values stored for the AI, and each BoardData_ subclass seeds one fixed shape in its constructor.
 * CreateBlockShapeData maps a shape type to a fresh subclass instance and falls back to
 * CustomBoardDataManager for other types. Rotate and Flip rewrite the cell objects in place about
 * the origin, so anything sharing those objects sees the change. GetClonePointsList and
 * GetBoardRotatedDataByAngle return new objects instead.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

	//棋盘网格坐标[row,column]
	public class BlockCoordinate
	{
		public int Column;
		public int Row;
		
		/// <summary>
		/// The constructor takes the row first. Equality between instances is by reference, so use
		/// IsEqual to compare positions.
		/// </summary>
		public BlockCoordinate(int row, int column)
		{
			Row = row;
			Column = column;
		}
		
		public bool IsEqual(int row, int column)
		{
			return ((row == this.Row) && (column == this.Column));
		}
	}

	//棋盘内数据
	public class BoardData
	{
		/// <summary>
		/// Cells are relative to the origin and may be negative. Subclasses fill the list in their
		/// constructors.
		/// </summary>
		protected List<BlockCoordinate> PointsList_ = new List<BlockCoordinate>();
		protected List<BlockCoordinate> CornorsList_ = new List<BlockCoordinate>();

		private e_ShapeType ShapeType_;			//简单积木的类型

		/// <summary>
		/// Starts as an empty ScoresData so the AI getters work before UpdateAIScoresData is
		/// called.
		/// </summary>
		private ScoresData AIAvailableScoreData_ = new ScoresData();
		private int AICornorCountForMiddle_;	//电脑难度中的角数
		private int AICornorCountForHard_;		//电脑难度大的角数

		private int EvalScors_;                 //积木估值 



		public BoardData(e_ShapeType shapeType)
		{
			ShapeType_ = shapeType;
		}
		
		public BoardData(e_ShapeType shapeType, List<BlockCoordinate> coordList)
		{
			ShapeType_ = shapeType;
			PointsList_.Clear();
			// InsertRange copies references, so this piece shares its coordinate objects with
			// coordList, and Rotate or Flip on either changes both. Passing GetClonePointsList()
			// keeps them separate.
			PointsList_.InsertRange(0, coordList);
		}
		
		public List<BlockCoordinate> GetPointsList()
		{
			// Returns the live list, so changes made by the caller alter the piece.
			return PointsList_;
		}
		
		public void AddPoint(int nRow, int nColumn)
		{
			PointsList_.Add(new BlockCoordinate(nRow, nColumn));
		}
		
		public void AddCornors(int nRow, int nColumn)
		{
			CornorsList_.Add(new BlockCoordinate(nRow, nColumn));
		}
		
		public int GetRowNum()
		{
			// Counts distinct rows; the stored dictionary value is never used. Example: L4 at the
			// origin has rows 0, 1 and 2, so the result is 3, and GetColumnNum gives 2. An empty
			// piece gives 0.
			Dictionary<int, int> tempDict = new Dictionary<int, int>();
			for (int i = 0; i < PointsList_.Count; i++)
			{
				BlockCoordinate coordinate = PointsList_[i];
				if (!tempDict.ContainsKey(coordinate.Row))
				{
					tempDict[coordinate.Row] = coordinate.Column;
				}
			}
			return tempDict.Count;
		}
		
		public int GetColumnNum()
		{
			Dictionary<int, int> tempDict = new Dictionary<int, int>();
			for (int i = 0; i < PointsList_.Count; i++)
			{
				BlockCoordinate coordinate = PointsList_[i];
				if (!tempDict.ContainsKey(coordinate.Column))
				{
					tempDict[coordinate.Column] = coordinate.Row;
				}
			}
			return tempDict.Count;
		}
		
		public bool IsEqual(List<BlockCoordinate> coordList)
		{
			// The comparison ignores order but does not shift shapes. I2 at the origin, (0,0) and
			// (0,1), does not equal (0,1) and (0,2).
			if (PointsList_.Count != coordList.Count)
			{
				return false;
			}
			
			for (int i = 0; i < PointsList_.Count; i++)
			{
				BlockCoordinate coordinate1 = PointsList_[i];
				if (!IsInList(coordinate1, coordList))
				{
					return false;
				}
			}
			return true;
		}
		
		private bool IsInList(BlockCoordinate coord, List<BlockCoordinate> coordList)
		{
			for (int i = 0; i < coordList.Count; i++)
			{
				BlockCoordinate coord1 = coordList[i];
				if (coord1.IsEqual(coord.Row, coord.Column))
				{
					return true;
				}
			}
			return false;
		}

		public static BoardData CreateBlockShapeData(e_ShapeType shapeType)
		{
			// Each call returns a new instance anchored at the origin, so a caller can rotate it
			// without affecting other pieces.
			switch (shapeType)
			{
			case e_ShapeType.I1:
				return new BoardData_I1();
			case e_ShapeType.I2:
				return new BoardData_I2();
			case e_ShapeType.I3:
				return new BoardData_I3();
			case e_ShapeType.I4:
				return new BoardData_I4();
			case e_ShapeType.I5:
				return new BoardData_I5();
			case e_ShapeType.V3:
				return new BoardData_V3();
			case e_ShapeType.L4:
				return new BoardData_L4();
			case e_ShapeType.Z4:
				return new BoardData_Z4();
			case e_ShapeType.O4:
				return new BoardData_O4();
			case e_ShapeType.L5:
				return new BoardData_L5();
			case e_ShapeType.T5:
				return new BoardData_T5();
			case e_ShapeType.V5:
				return new BoardData_V5();
			case e_ShapeType.N5:
				return new BoardData_N5();
			case e_ShapeType.Z5:
				return new BoardData_Z5();	
			case e_ShapeType.T4:
				return new BoardData_T4();
			case e_ShapeType.P5:
				return new BoardData_P5();
			case e_ShapeType.W5:
				return new BoardData_W5();
			case e_ShapeType.U5:
				return new BoardData_U5();
			case e_ShapeType.F5:
				return new BoardData_F5();
			case e_ShapeType.X5:
				return new BoardData_X5();
			case e_ShapeType.Y5:
				return new BoardData_Y5();
			case e_ShapeType.Empty:
				return new BoardData_Empty();
			default:
				break;
			}

			// Reached for shape types that have no built-in class.
			return CustomBoardDataManager.Instance.QueryCustomBoardData(shapeType);
		}

		//旋转
		public void Rotate(bool isCloseWise)
		{
			// Clockwise maps (r,c) to (-c,r), and the other direction maps (r,c) to (c,-r).
			// Example: (0,1) becomes (-1,0) clockwise or (1,0) the other way. Four turns in one
			// direction, or one turn each way, restore the cells.
			foreach (BlockCoordinate coord in PointsList_)
			{
				int row = coord.Row;
				int column = coord.Column;
				
				if (isCloseWise)
				{
					coord.Column = row;
					coord.Row = -column;
				}
				else
				{
					coord.Column = -row;
					coord.Row = column;
				}
			}
		}
		
		//翻转
		public void Flip(bool isHorizontal)
		{
			// Horizontal negates the column and vertical negates the row. For example, (1,2)
			// becomes (1,-2) or (-1,2). Flipping twice the same way restores the cells.
			foreach (BlockCoordinate coord in PointsList_)
			{
				int row = coord.Row;
				int column = coord.Column;
				if (isHorizontal)
				{
					coord.Row = row;
					coord.Column = -column;
				}
				else
				{
					coord.Column = column;
					coord.Row = -row;
				}
			}
		}
		
		//深拷贝
		public List<BlockCoordinate> GetClonePointsList()
		{
			// New objects, so callers can rotate or flip the copy without touching this piece.
			List<BlockCoordinate> clonePointsList = new List<BlockCoordinate>();
			for (int i = 0; i < PointsList_.Count; i++)
			{
				BlockCoordinate coord = PointsList_[i];
				clonePointsList.Add(new BlockCoordinate(coord.Row, coord.Column));
			}
			return clonePointsList;
		}
		
		/// <summary>
		/// Prints the list passed in, not this piece's own cells.
		/// </summary>
		public void PrintCoordList(string tip, List<BlockCoordinate> coordList)
		{
			Debug.Log("//////////////////////"+tip+"-->begin////////////////////");
			for (int i = 0; i < coordList.Count; i++)
			{
				BlockCoordinate coordinate = coordList[i];
				Debug.Log("Row[" + coordinate.Row + "], Column[" + coordinate.Column + "]");
			}
			Debug.Log("//////////////////////"+tip+"-->end//////////////////////");
		}

		public e_ShapeType GetShapeType()
		{
			return ShapeType_;
		}

		public void UpdateAIScoresData(ScoresData scoresData)
		{
			// Stores the given reference, so later changes to scoresData show through the getters.
			AIAvailableScoreData_ = scoresData;
		}

		/// <summary>
		/// 落子本身能得分
		/// </summary>
		public int GetAIBaseScores()
		{
			return AIAvailableScoreData_.GetBaseScores();
		}

		/// <summary>
		/// 落子能否堵住敌方
		/// </summary>
		public int GetAIObstructRivalScores()
		{
			return AIAvailableScoreData_.GetObstructsRivalScores();
		}
		
		public int GetAITotalScores()
		{
			return AIAvailableScoreData_.GetTotalScores();
		}

		public void UpdateAICornorCountForMiddle(int nCount)
		{
			AICornorCountForMiddle_ = nCount;
		}
		public int GetAICornorCountForMiddle()
		{
			return AICornorCountForMiddle_;
		}

		public void UpdateAICornorCountForHard(int nCount)
		{
			AICornorCountForHard_ = nCount;
		}
		public int GetAICornorCountForHard()
		{
			return AICornorCountForHard_;
		}

		//小方块的个数
		public int GetSize()
		{
			// Number of cells in the piece; BoardData_Empty gives 0.
			return PointsList_.Count;
		}

		public int GetEvalScore()
		{
			return EvalScors_;
		}

		public void SetEvalScore(int evalScore)
		{
			EvalScors_ = evalScore;
		}

		public List<BlockCoordinate> GetBoardRotatedDataByAngle(int angle)
		{
			List<BlockCoordinate> newList = new List<BlockCoordinate>();
			// Only 180 is handled, mapping (r,c) to (-r,-c), which matches two Rotate calls
			// without changing the piece. For example, (1,2) becomes (-1,-2). Any other angle
			// returns null.
			switch (angle)
			{
			case 180:
				for (int i = 0; i < PointsList_.Count; i++)
				{
					BlockCoordinate source = PointsList_[i];
					BlockCoordinate newCoord = new BlockCoordinate(-source.Row, -source.Column);
					newList.Add(newCoord);
				}
				return newList;
			default:
				break;
			}
			
			return null;
		}
	}

	//------- 允许被创建的积木类
	
	public class BoardData_Empty : BoardData
	{
		/// <summary>
		/// Ignores row and column and adds no cells.
		/// </summary>
		public BoardData_Empty(int row = 0, int column = 0): base(e_ShapeType.Empty)
		{
			
		}
	}
	
	public class BoardData_F5 : BoardData
	{
		public BoardData_F5(int row = 0, int column = 0): base(e_ShapeType.F5)
		{
			// At the origin the cells are (0,0), (1,0), (1,1), (-1,0) and (0,-1), so the shape
			// reaches one step into negative rows and columns.
			base.PointsList_.Add(new BlockCoordinate(row, column));
			base.PointsList_.Add(new BlockCoordinate(row + 1, column));
			base.PointsList_.Add(new BlockCoordinate(row + 1, column + 1));
			base.PointsList_.Add(new BlockCoordinate(row - 1, column));
			base.PointsList_.Add(new BlockCoordinate(row, column - 1));
		}
	}
	
	public class BoardData_I1 : BoardData
	{
		public BoardData_I1(int row = 0, int column = 0): base(e_ShapeType.I1)
		{
			PointsList_.Add(new BlockCoordinate(row, column));
		}
	}

	public class BoardData_I2 : BoardData
	{
		public BoardData_I2(int row = 0, int column = 0): base(e_ShapeType.I2)
		{
			PointsList_.Add(new BlockCoordinate(row, column));
			PointsList_.Add(new BlockCoordinate(row, column + 1));
		}
	}
	
	public class BoardData_I3 : BoardData
	{
		public BoardData_I3(int row = 0, int column = 0): base(e_ShapeType.I3)
		{
			PointsList_.Add(new BlockCoordinate(row, column));
			PointsList_.Add(new BlockCoordinate(row, column + 1));
			PointsList_.Add(new BlockCoordinate(row, column + 2));
		}
	}
	
	public class BoardData_I4 : BoardData
	{
		public BoardData_I4(int row = 0, int column = 0): base(e_ShapeType.I4)
		{
			PointsList_.Add(new BlockCoordinate(row, column));
			PointsList_.Add(new BlockCoordinate(row, column + 1));
			PointsList_.Add(new BlockCoordinate(row, column + 2));
			PointsList_.Add(new BlockCoordinate(row, column + 3));
		}
	}

	public class BoardData_I5 : BoardData
	{
		public BoardData_I5(int row = 0, int column = 0): base(e_ShapeType.I5)
		{
			PointsList_.Add(new BlockCoordinate(row, column));
			PointsList_.Add(new BlockCoordinate(row, column + 1));
			PointsList_.Add(new BlockCoordinate(row, column + 2));
			PointsList_.Add(new BlockCoordinate(row, column + 3));
			PointsList_.Add(new BlockCoordinate(row, column + 4));
		}
	}
	
	public class BoardData_L4 : BoardData
	{
		public BoardData_L4(int row = 0, int column = 0): base(e_ShapeType.L4)
		{
			// At the origin: a column of three cells at rows 0 to 2, plus (0,1) beside the first.
			PointsList_.Add(new BlockCoordinate(row, column));
			PointsList_.Add(new BlockCoordinate(row + 1, column));
			PointsList_.Add(new BlockCoordinate(row + 2, column));
			PointsList_.Add(new BlockCoordinate(row, column + 1));
		}
	}	
	
	public class BoardData_L5 : BoardData
	{
		public BoardData_L5(int row = 0, int column = 0): base(e_ShapeType.L5)
		{
			// Row 0 at columns 0 to 3, plus (1,0) under the first cell.
			PointsList_.Add(new BlockCoordinate(row, column));
			PointsList_.Add(new BlockCoordinate(row + 1, column));
			PointsList_.Add(new BlockCoordinate(row, column + 1));
			PointsList_.Add(new BlockCoordinate(row, column + 2));
			PointsList_.Add(new BlockCoordinate(row, column + 3));
		}
	}
	
	public class BoardData_N5 : BoardData
	{
		public BoardData_N5(int row = 0, int column = 0): base(e_ShapeType.N5)
		{
			PointsList_.Add(new BlockCoordinate(row, column));
			PointsList_.Add(new BlockCoordinate(row, column + 1));
			PointsList_.Add(new BlockCoordinate(row, column + 2));
			// At the origin: row 0 at columns 0 to 2, plus (-1,0) and (-1,-1).
			PointsList_.Add(new BlockCoordinate(row - 1, column));
			PointsList_.Add(new BlockCoordinate(row - 1, column - 1));
		}
	}
	
	public class BoardData_O4 : BoardData
	{
		public BoardData_O4(int row = 0, int column = 0): base(e_ShapeType.O4)
		{
			// A 2x2 square covering rows 0–1 and columns 0–1.
			PointsList_.Add(new BlockCoordinate(row, column));
			PointsList_.Add(new BlockCoordinate(row + 1, column));
			PointsList_.Add(new BlockCoordinate(row + 1, column + 1));
			PointsList_.Add(new BlockCoordinate(row, column + 1));
		}
	}
	
	public class BoardData_P5 : BoardData
	{
		public BoardData_P5(int row = 0, int column = 0): base(e_ShapeType.P5)
		{
			// At the origin: a 2x2 square on rows -1 and 0, plus (-2,0), so rows run from -2 to 0.
			PointsList_.Add(new BlockCoordinate(row, column));
			PointsList_.Add(new BlockCoordinate(row, column + 1));
			PointsList_.Add(new BlockCoordinate(row - 1, column));
			PointsList_.Add(new BlockCoordinate(row - 1, column + 1));
			PointsList_.Add(new BlockCoordinate(row - 2, column));
		}
	}
	
	public class BoardData_T4 : BoardData
	{
		public BoardData_T4(int row = 0, int column = 0): base(e_ShapeType.T4)
		{
			// Row 0 at columns -1 to 1, plus (1,0) under the centre.
			PointsList_.Add(new BlockCoordinate(row, column));
			PointsList_.Add(new BlockCoordinate(row + 1, column));
			PointsList_.Add(new BlockCoordinate(row, column + 1));
			PointsList_.Add(new BlockCoordinate(row, column - 1));
		}
	}
	
	public class BoardData_T5 : BoardData
	{
		public BoardData_T5(int row = 0, int column = 0): base(e_ShapeType.T5)
		{
			// Row 0 at columns -1 to 1, plus a column at (1,0) and (2,0) under the centre.
			PointsList_.Add(new BlockCoordinate(row, column));
			PointsList_.Add(new BlockCoordinate(row + 1, column));
			PointsList_.Add(new BlockCoordinate(row + 2, column));
			PointsList_.Add(new BlockCoordinate(row, column + 1));
			PointsList_.Add(new BlockCoordinate(row, column - 1));
		}
	}
