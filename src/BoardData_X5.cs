/// <summary>
/// Builds a five-cell plus shape: the anchor and its four orthogonal neighbours at row - 1, row +
/// 1, column - 1 and column + 1.
/// </summary>
public class BoardData_X5 : BoardData 
{

	public	BoardData_X5(int row = 0, int column = 0) : base(e_ShapeType.X5)
	{
		PointsList_.Add(new BlockCoordinate(row, column));
		PointsList_.Add(new BlockCoordinate(row + 1, column));
		PointsList_.Add(new BlockCoordinate(row, column + 1));
		PointsList_.Add(new BlockCoordinate(row - 1, column));
		PointsList_.Add(new BlockCoordinate(row, column - 1));
	}
}
