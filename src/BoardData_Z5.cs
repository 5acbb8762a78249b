/// <summary>
/// Builds a five-cell Z: three cells in the anchor's row from column - 1 to column + 1, plus one at
/// row - 1 over the left end and one at row + 1 under the right end.
/// </summary>
public class BoardData_Z5 : BoardData 
{

	public	BoardData_Z5(int row = 0, int column = 0) : base(e_ShapeType.Z5)
	{
		PointsList_.Add(new BlockCoordinate(row, column));
		PointsList_.Add(new BlockCoordinate(row, column + 1));
		PointsList_.Add(new BlockCoordinate(row + 1, column + 1));
		PointsList_.Add(new BlockCoordinate(row, column - 1));
		PointsList_.Add(new BlockCoordinate(row - 1, column - 1));
	}
}
