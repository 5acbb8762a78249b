/// <summary>
/// Builds a five-cell piece around (row, column): the anchor, the cells at row - 1 and row + 1 in
/// its column, and one cell at column + 1 beside each of those two.
/// </summary>
public class BoardData_U5 : BoardData 
{

	public	BoardData_U5(int row = 0, int column = 0) : base(e_ShapeType.U5)
	{
		PointsList_.Add(new BlockCoordinate(row, column));
		PointsList_.Add(new BlockCoordinate(row + 1, column));
		PointsList_.Add(new BlockCoordinate(row + 1, column + 1));
		PointsList_.Add(new BlockCoordinate(row - 1, column));
		PointsList_.Add(new BlockCoordinate(row - 1, column + 1));
	}
}
