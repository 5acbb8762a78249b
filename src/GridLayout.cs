/*
 * Arranges child layouts in a fixed 10-by-10 grid of cells. AddLayout or AddText stores a child at
 * a row and column, and RePosition later works out each column's width and each row's height, then
 * places every stored child at the top-left corner of its cell. In Adjust mode each column and row
 * takes the size of its largest occupant; in SameSize mode every occupied column and row takes the
 * largest width and height found anywhere in the grid. The sizes are kept in MapWidth_ and
 * MapHeight_ so UpdateAlignment can re-place the cells after a pivot change without measuring them
 * again.
 */
using UnityEngine;
using System.Collections.Generic;

public class GridLayout : Layout {
	public enum eGirdSizeType
	{
		Adjust 						= 0,
		SameSize 					= 1,	
	}
	
	/// <summary>
	/// Grid capacity. MapGird_, the size maps and every loop in this class are sized by these two
	/// values, so valid indices run from 0 to 9.
	/// </summary>
	static int MAX_ROW 				= 10;
	static int MAX_COLUMN 			= 10;
	
	/// <summary>
	/// Cells are indexed [row, column]. A null entry is an empty cell, and it adds nothing to its
	/// column's width or its row's height.
	/// </summary>
	Layout[,] MapGird_ 				= new Layout[MAX_ROW, MAX_COLUMN];
	/// <summary>
	/// Column index to column width, and row index to row height, from the last RePosition call.
	/// Both stay empty until that call.
	/// </summary>
	Dictionary<int,int> MapWidth_ 	= new Dictionary<int, int>();
	Dictionary<int,int> MapHeight_ 	= new Dictionary<int, int>();
	
	/// <summary>
	/// Reuses an existing UIWidget as the parent or adds one pivoted top-left. It then creates the
	/// container that AddText labels are parented to and that is resized after positioning.
	/// </summary>
	void Awake()
	{
		Parent_ 					= gameObject.GetComponent<UIWidget>();
		if(null == Parent_)
		{
			Parent_					= gameObject.AddComponent<UIWidget>();
			Parent_.pivot 			= UIWidget.Pivot.TopLeft;	
		}
		LayoutContainer_ 			= UIGlobal.CreateNew<sjLayoutContainer>(gameObject);
		LayoutContainer_.UpdateAlignment(UIWidget.Pivot.TopLeft);
		GameObjectName_ 			= "GridLayout";
		LayoutContainer_.gameObject.name = "GridLayout";
	}
	
	public override void AddLayout (int nRow, int nColumn, Layout layout)
	{
		// An out-of-range index only logs an error. The child is not stored and stays where it
		// already was.
		if(nRow >= MAX_ROW || nColumn >= MAX_COLUMN)
		{
			GameLog.LogError("超过了网格的最大数量");
			return;
		}
		
		// A second child at the same cell replaces the first in the grid without destroying it.
		MapGird_[nRow,nColumn] = layout;
	}
	
	public override Layout AddText (int nRow, int nColumn, string text, int fontSize, Color color)
	{
		sjLabel label 			= UIGlobal.CreateNew<sjLabel>(LayoutContainer_.gameObject);
		label.UpdateUI(text, fontSize, color);
		AddLayout(nRow, nColumn, label);
		return label;
	}
	
	/// <summary>
	/// Recomputes and stores both size maps, then places all cells. Call it after every child has
	/// been added and given its final size.
	/// </summary>
	public void RePosition(eGirdSizeType type = eGirdSizeType.Adjust)
	{	
		switch(type)
		{
		case eGirdSizeType.Adjust:
			MapWidth_ 				= CalColumnsMaxWidth();
			MapHeight_ 				= CalRowsMaxHeight();
			RePosition(MapWidth_, MapHeight_);
			break;
		case eGirdSizeType.SameSize:
			// Example: cells of 80x20 and 120x40 give a maxSize of 120x40, so every occupied
			// column becomes 120 wide and every occupied row 40 high, while empty ones stay 0.
			Size maxSize 			= GetGirdMaxSize();
			MapWidth_				= CalColumnsMaxWidth(maxSize.GetWidth());
			MapHeight_				= CalRowsMaxHeight(maxSize.GetHeight());
			RePosition(MapWidth_, MapHeight_);
			break;
		}
	}
	
	/// <summary>
	/// Walks rows top to bottom and columns left to right, starting from the pivot offsets. x grows
	/// by each non-zero column width plus HSpace_, and y falls by each non-zero row height plus
	/// VSpace_, so empty columns and rows take no space and no spacing.
	/// </summary>
	private void RePosition(Dictionary<int, int> mapWidth, Dictionary<int, int> mapHeight)
	{
		int xOffset 				= xOffset_;
		int yOffset 				= yOffset_;
		Width_						= 0;
		for (int i = 0; i < MAX_ROW; i++) {
			// The indexers need keys 0 to MAX-1 in both maps, which CalColumnsMaxWidth and
			// CalRowsMaxHeight add for every index.
			int rowHeight 			= mapHeight[i];
			for (int j = 0; j < MAX_COLUMN; j++) {
				int columnWidth 	= mapWidth[j];
				Layout layout 		= MapGird_[i,j];
				if(layout != null)
				{
					layout.UpdatePosition(new Vector3(xOffset, yOffset, 0));
				}
				
				if(columnWidth != 0)
				{
					xOffset			+= columnWidth+HSpace_;
				}
			}
			// Width_ only grows here, so it keeps the widest row seen in this pass.
			if(xOffset - xOffset_ > Width_)
			{
				Width_				= xOffset - xOffset_; 
			}
			xOffset 				= xOffset_;
			if(rowHeight != 0)
			{
				yOffset 			-= rowHeight+VSpace_;
			}
		}
		// The last column and the last row each added one spacing too many, so it is taken back
		// here. Example: two rows of height 20 with a VSpace_ of 5 move y down by 50, and Height_
		// becomes 45.
		Width_						-= HSpace_;
		Height_						= yOffset_ - yOffset - VSpace_;
		LayoutContainer_.Resize(Width_, Height_);
	}
	
	/// <summary>
	/// For each column, returns the largest width among its occupied cells, or nSameMaxWidth for
	/// each occupied cell when that value is non-zero. A column with no children maps to 0.
	/// </summary>
	private Dictionary<int,int> CalColumnsMaxWidth(int nSameMaxWidth = 0)
	{
		Dictionary<int,int> mapWidth= new Dictionary<int, int>();
		for (int i = 0; i < MAX_COLUMN; i++) {
			int maxWidth 			= 0;
			for (int j = 0; j < MAX_ROW; j++) {
				int width 			= 0;
				Layout layout 		= MapGird_[j,i];
				if(layout != null)
				{
					if(nSameMaxWidth != 0)
					{
						width 		= nSameMaxWidth;
					}
					else
					{
						width 		= layout.GetWidth();
					}
					if(maxWidth < width)
					{
						maxWidth	= width;
					}
				}
			}
			mapWidth.Add(i, maxWidth);
		}
		
		return mapWidth;
	}
	
	/// <summary>
	/// Works the same way for rows: it returns each row's tallest occupied cell, or nSameMaxHeight
	/// when that value is non-zero.
	/// </summary>
	private Dictionary<int, int> CalRowsMaxHeight(int nSameMaxHeight=0)
	{
		Dictionary<int,int> mapHeight= new Dictionary<int,int>();
		for (int i = 0; i < MAX_ROW; i++) {
			int maxHeight 			= 0;
			for (int j = 0; j < MAX_COLUMN; j++) {
				int height 			= 0;
				Layout layout 		= MapGird_[i,j];
				if(layout != null)
				{
					if(nSameMaxHeight != 0)
					{
						height 		= nSameMaxHeight;
					}
					else
					{
						height 		= layout.GetHeight();
					}
					if(maxHeight < height)
					{
						maxHeight	= height;
					}
				}
			}
			mapHeight.Add(i, maxHeight);
		}
		return mapHeight;
	}
	
	/// <summary>
	/// Largest width and largest height over all occupied cells, each found separately, so they can
	/// come from different cells. An empty grid gives 0x0.
	/// </summary>
	private Size GetGirdMaxSize()
	{
		int width 					= 0;
		int height					= 0;
		
		for (int i = 0; i < MAX_ROW; i++) {
			for (int j = 0; j < MAX_COLUMN; j++) {
				Layout layout 		= MapGird_[i,j];
				if(layout != null)
				{
					int w 			= layout.GetWidth();
					if(w > width)
					{
						width 		= w;
					}
					int h 			= layout.GetHeight();
					if(h > height)
					{
						height 		= h;
					}
				}
			}
		}
		return new Size(width,height);
	}
	
	/// <summary>
	/// Clears each child, destroys its GameObject at once and empties the cell. MapWidth_ and
	/// MapHeight_ are left unchanged.
	/// </summary>
	public override void Clear()
	{
		for (int i = 0; i < MAX_COLUMN; i++) {
			for (int j = 0; j < MAX_ROW; j++) {
				Layout layout 		= MapGird_[j,i];
				if(layout != null)
				{
					layout.Clear();
					DestroyImmediate(layout.gameObject);
					MapGird_[j,i] 	= null;
				}
			}
		}
	}
	
	public override void UpdateAlignment (UIWidget.Pivot pivot)
	{
		// Offsets are recalculated for the new pivot first. Cells are then re-placed with the
		// stored column and row sizes, once they have been stored.
		ReCalOffset(pivot);
		Parent_.pivot 				= pivot;
		LayoutContainer_.UpdateAlignment(pivot);
		if(MapWidth_.Count > 0 && MapHeight_.Count > 0)
		{
			RePosition(MapWidth_, MapHeight_);
		}
	}
	
	/// <summary>
	/// Reports the container's local position, not the position of this object.
	/// </summary>
	public override Vector3 GetPosition ()
	{
		return LayoutContainer_.gameObject.transform.localPosition;
	}
}
