/// <summary>
/// An integer point (sjRectangle).
/// </summary>
public class sjPoint
{
	public int X;
	public int Y;
}
