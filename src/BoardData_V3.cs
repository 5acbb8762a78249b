/// <summary>
/// Builds a three-cell corner piece: the anchor, its neighbour at row + 1 and its neighbour at
/// column + 1, with the anchor as the corner.
/// </summary>
public class BoardData_V3 : BoardData 
{

	public	BoardData_V3(int row = 0, int column = 0) : base(e_ShapeType.V3)
	{
		PointsList_.Add(new BlockCoordinate(row, column));
		PointsList_.Add(new BlockCoordinate(row + 1, column));
		PointsList_.Add(new BlockCoordinate(row, column + 1));
	}
}
