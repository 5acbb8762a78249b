/*
 * Builds one BoardData per shape type from editor data and keeps it for lookups through a single
 * shared instance. Unknown shapes get an empty placeholder, and ResetForNextBoard empties the
 * store.
 */
using UnityEngine;
using System.Collections.Generic;

public class CustomBoardDataManager
{
    public static CustomBoardDataManager Instance = new CustomBoardDataManager();
	
    Dictionary<e_ShapeType, BoardData> MapData_ = new Dictionary<e_ShapeType, BoardData>();
	
    public void ResetForNextBoard()
    {
        MapData_.Clear();
    }

	public void AddCustomBoardData(pb.BlokusEditorData data)
	{
		e_ShapeType st = (e_ShapeType)data.ShapeType;
		// Only the first definition for a shape type is kept, and later data for the same type is
		// ignored until ResetForNextBoard runs.
		if (MapData_.ContainsKey(st))
			return;

		BoardData newData = new BoardData(st);

		for (int i = 0; i < data.BlockList.Count; i++)
		{
			pb.BlockData blockData = data.BlockList[i];
			newData.AddPoint(blockData.Row, blockData.Column);
		}

		MapData_.Add(st, newData);
	}

	public BoardData QueryCustomBoardData(e_ShapeType shapeType)
	{
		if (MapData_.ContainsKey(shapeType))
			return MapData_[shapeType];

		// A fresh BoardData_Empty is built on every miss and never stored.
		return new BoardData_Empty(0, 0);
	}

}
