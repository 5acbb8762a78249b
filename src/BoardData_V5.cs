/// <summary>
/// Builds a five-cell corner piece: the anchor as corner, with two more cells along increasing row
/// and two along increasing column, each arm three cells long.
/// </summary>
public class BoardData_V5 : BoardData 
{

	public	BoardData_V5(int row = 0, int column = 0) : base(e_ShapeType.V5)
	{
		PointsList_.Add(new BlockCoordinate(row, column));
		PointsList_.Add(new BlockCoordinate(row + 1, column));
		PointsList_.Add(new BlockCoordinate(row + 2, column));
		PointsList_.Add(new BlockCoordinate(row, column + 1));
		PointsList_.Add(new BlockCoordinate(row, column + 2));
	}
}
