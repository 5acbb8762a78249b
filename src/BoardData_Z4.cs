/// <summary>
/// Builds a four-cell skew piece: column - 1 and the anchor in the anchor's row, then column and
/// column + 1 in row + 1.
/// </summary>
public class BoardData_Z4 : BoardData 
{

	public	BoardData_Z4(int row = 0, int column = 0) : base(e_ShapeType.Z4)
	{
		PointsList_.Add(new BlockCoordinate(row, column));
		PointsList_.Add(new BlockCoordinate(row + 1, column));
		PointsList_.Add(new BlockCoordinate(row + 1, column + 1));
		PointsList_.Add(new BlockCoordinate(row, column - 1));
	}
}
