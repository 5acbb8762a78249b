/// <summary>
/// Builds a five-cell staircase through the anchor, stepping from (row - 1, column - 1) by
/// alternating row and column moves to (row + 1, column + 1).
/// </summary>
public class BoardData_W5 : BoardData 
{

	public	BoardData_W5(int row = 0, int column = 0) : base(e_ShapeType.W5)
	{
		PointsList_.Add(new BlockCoordinate(row, column));
		PointsList_.Add(new BlockCoordinate(row + 1, column));
		PointsList_.Add(new BlockCoordinate(row + 1, column + 1));
		PointsList_.Add(new BlockCoordinate(row, column - 1));
		PointsList_.Add(new BlockCoordinate(row - 1, column - 1));
	}
}
