/// <summary>
/// Builds a five-cell piece: four cells in the anchor's row from column - 1 to column + 2, plus one
/// cell at row + 1 under the anchor.
/// </summary>
public class BoardData_Y5 : BoardData 
{

	public	BoardData_Y5(int row = 0, int column = 0) : base(e_ShapeType.Y5)
	{
		PointsList_.Add(new BlockCoordinate(row, column));
		PointsList_.Add(new BlockCoordinate(row + 1, column));
		PointsList_.Add(new BlockCoordinate(row, column - 1));
		PointsList_.Add(new BlockCoordinate(row, column + 1));
		PointsList_.Add(new BlockCoordinate(row, column + 2));
	}
}
