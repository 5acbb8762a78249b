/*
 * An integer rectangle stored as a minimum corner plus width and height. The maximums are derived
 * as min plus size, containment counts both edges as inside, and AdjustExpand grows the rectangle
 * in place around its centre.
 */
using UnityEngine;

public class BoardRect
{
    public BoardRect(int minX, int minY, int w, int h)
    {
        MinX_ = minX;
        MinY_ = minY;
        Width_ = w;
        Height_ = h;
    }

    /// <summary>
    /// True only when all four corners of rect lie inside this one. Because edges are inclusive, an
    /// identical rectangle counts as contained.
    /// </summary>
    public bool ContainsRect(BoardRect rect)
    {
        if (ContainsPoint(rect.GetMinX(), rect.GetMinY())
            && ContainsPoint(rect.GetMinX() + rect.GetWidth(), rect.GetMinY())
            && ContainsPoint(rect.GetMinX() + rect.GetWidth(),
                rect.GetMinY() + rect.GetHeight())
            && ContainsPoint(rect.GetMinX(),
                rect.GetMinY() + rect.GetHeight()))
        {
            return true;
        }
        return false;
    }

    public bool ContainsPoint(int x, int y)
    {
        if (x >= MinX_ && x <= (MinX_ + Width_)
            && y >= MinY_ && y <= (MinY_ + Height_))
        {
            return true;
        }

        return false;
    }

    public int GetMinX()
    {
        return MinX_;
    }

    public int GetMinY()
    {
        return MinY_;
    }

    public int GetMaxX()
    {
        return MinX_ + Width_;
    }

    public int GetMaxY()
    {
        return MinY_ + Height_;
    }

    public int GetWidth()
    {
        return Width_;
    }

    public int GetHeight()
    {
        return Height_;
    }

    public void PrintData(string strTip)
    {
        GameLog.Log("[" + strTip + "]-->" + "minX[" + MinX_ + "], minY[" + MinY_
            + "], width[" + Width_ + "], height[" + Height_ + "]");
    }

    /// <summary>
    /// Half of each growth is taken off the min side with integer division, so odd amounts lean to
    /// the max side: width 5 moves MinX left by 2 and adds 5 to Width_, leaving 3 extra on the
    /// right.
    /// </summary>
    public void AdjustExpand(int width, int height)
    {
        MinX_ = MinX_ - width / 2;
        MinY_ = MinY_ - height / 2;
        Width_ = Width_ + width;
        Height_ = Height_ + height;
    }

    int MinX_;
    int MinY_;
    int Width_;
    int Height_;
}
