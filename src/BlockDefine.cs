/*
 * Board and block size constants, kept as static readonly ints, so they are read at run time
 * rather than inlined like const values.
 */
using UnityEngine;

public class BlockDefine
{	
	public static readonly int BLOCK_WIDTH = 50;
	public static readonly int BLOCK_HEIGHT = 50;
	
	public static readonly int RowNum = 14;
	public static readonly int ColumnNum = 14;
	public static readonly int BoardFrameNumEachSide = 8;
	
	public static readonly int ChessBoardWidth = 490;
	public static readonly int ChessBoardHeight = 490;
	public static readonly int BlockWidth = 42;
	public static readonly int BlockHeight = 42;
}
