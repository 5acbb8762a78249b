/*
 * Axis-aligned rectangle anchored at its top-left corner with y growing upward, so the box reaches
 * right by Width and down by Height.
 */
using UnityEngine;

public class sjRectangle
{
	public sjPoint LeftCronPos = new sjPoint();             // 左上角坐标
    public int  Width;                                      // 矩形宽度
    public int  Height;                                     // 矩形高度

	public sjRectangle( int x, int y, int width, int height )
	{
		LeftCronPos.X = x;
		LeftCronPos.Y = y;
        Width = width;
        Height = height;
	}

    public bool Contains(sjPoint pos)
    {
        // Edges are inclusive: rectangle (0,10,5,4) contains (5,6) and (0,10) but not (6,6).
        if(LeftCronPos.X <= pos.X && LeftCronPos.Y >= pos.Y
            && LeftCronPos.X + Width >= pos.X && LeftCronPos.Y - Height <= pos.Y)
        {
            return true;
        }

        return false;
    }
}
