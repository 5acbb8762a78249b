/*
 * NGUI table that lays its children out in a grid starting from the panel's local position rather
 * than the table's own origin. Reposition keeps the child order on the first layout, then on later
 * calls sorts children top to bottom by current y so items moved by the scroll view are placed in
 * screen order. Layout runs in passes: measure each child's scaled bounds, place each one, then
 * shift all of them for the chosen pivot.
 */
using UnityEngine;
using System.Collections.Generic;

public class sjTable : UITable
{
    protected sjScrollViewTable mScrollView;
    bool IsFirstTime_ = true;


    public override void Reposition()
    {
        if (Application.isPlaying && !mInitDone && NGUITools.GetActive(this)) Init();
        mReposition = false;

        List<Transform> children = GetChildList();

        if (children.Count > 0)
        {
            // The first layout keeps GetChildList's order; later ones sort by y so recycled items
            // keep their on-screen sequence.
            if (!IsFirstTime_)
            {
                children = SortChildrenByY(children);
            }
            
            IsFirstTime_ = false;

            MyRepositionVariableSize(children);
        }

        if (onReposition != null) onReposition();
    }

    protected void MyRepositionVariableSize(List<Transform> children)
    {
        // One row more than the full rows is allocated: 5 children in 2 columns give 3 rows, and 4
        // children also give 3, leaving a spare.
        int rows = columns <= 0 ? 1 : children.Count / columns + 1;
        int cols = columns > 0 ? columns : children.Count;
        Bounds[,] bounds = new Bounds[rows, cols];
        Bounds[] boundsRow = new Bounds[cols];
        Bounds[] boundsCol = new Bounds[rows];

        int x = 0;
        int y = 0;
        float fHeight = 0;
        for (int i = 0, imax = children.Count; i < imax; ++i)
        {
            Transform t = children[i];

            Bounds b = NGUIMath.CalculateRelativeWidgetBounds(t, !hideInactive);
            Vector3 scale = t.localScale;
            b.min = Vector3.Scale(b.min, scale);
            b.max = Vector3.Scale(b.max, scale);
            bounds[y, x] = b;

            // boundsRow is indexed by column and boundsCol by row, so they collect each column's
            // and each row's combined bounds.
            boundsRow[x].Encapsulate(b);
            boundsCol[y].Encapsulate(b);
            if (++x >= columns && columns > 0)
            {
                x = 0;
                ++y;
            }


            // fHeight ends as the shortest child's height, used below when a single child fills a
            // row.
            if (i == 0)
            {
                fHeight = b.size.y;
            }
            else
            {
                fHeight = Mathf.Min(fHeight, b.size.y);
            }
        }

        x = 0;
        y = 0;

        Vector2 pivotOffset = NGUIMath.GetPivotOffset(cellAlignment);
        
        float fMin_X = mPanel.transform.localPosition.x;
        float fMax_Y = mPanel.transform.localPosition.y;
        float fOffsetY = fMax_Y + children[0].localPosition.y;
        for (int i = 0, imax = children.Count; i < imax; ++i)
        {
            Transform t = children[i];

            Bounds b = bounds[y, x];
            Bounds br = boundsRow[x];
            Bounds bc = boundsCol[y];

            Vector3 pos = t.localPosition;
            pos.x = fMin_X + b.extents.x - b.center.x;
            pos.x -= Mathf.Lerp(0f, b.max.x - b.min.x - br.max.x + br.min.x, pivotOffset.x) - padding.x;

            if (direction == Direction.Down)
            {
                pos.y = -fMax_Y - b.extents.y - b.center.y;
                pos.y += Mathf.Lerp(b.max.y - b.min.y - bc.max.y + bc.min.y, 0f, pivotOffset.y) - padding.y;
            }
            else
            {
                pos.y = fMax_Y + b.extents.y - b.center.y;
                pos.y -= Mathf.Lerp(0f, b.max.y - b.min.y - bc.max.y + bc.min.y, pivotOffset.y) - padding.y;
            }

            fMin_X = fMin_X + br.size.x + padding.x * 2f;
            // The first child keeps its existing y, anchoring the whole layout to where it already
            // sits.
            if (i == 0)
            {
                pos.y = children[0].localPosition.y;
            }
            t.localPosition = pos;

            if (++x >= columns && columns > 0)
            {
                x = 0;
                ++y;
                fMin_X = mPanel.transform.localPosition.x;
                fMax_Y = fMax_Y + bc.size.y + padding.y * 2f;
                // This holds only with one column, where the first child alone fills a row; later
                // rows are then pulled up by half the shortest height plus fOffsetY, the panel y
                // plus the first child's y.
                if (i == 0)
                {
                    fMax_Y -= fHeight/2 + fOffsetY;
                }
            }
        }

        // Apply a pivot offset when alignment is in use
        if (pivot != UIWidget.Pivot.TopLeft)
        {
            // With pivot Top the offset is (0.5, 1), so children move left by half the table width
            // and not vertically.
            pivotOffset = NGUIMath.GetPivotOffset(pivot);

            Bounds b = NGUIMath.CalculateRelativeWidgetBounds(transform);
            float fCenterX = Mathf.Lerp(0f, b.size.x, pivotOffset.x);
            float fCenterY = Mathf.Lerp(-b.size.y, 0f, pivotOffset.y);

            for (var i = 0; i < children.Count; ++i)
            {
                var t = children[i];
                var sp = t.GetComponent<SpringPosition>();

                // Children animated by SpringPosition get their target shifted instead, so the
                // spring does not undo the change.
                if (sp != null)
                {
                    sp.target.x -= fCenterX;
                    sp.target.y -= fCenterY;
                }
                else
                {
                    var pos = t.localPosition;

                    pos.x -= fCenterX;
                    pos.y -= fCenterY;
                    t.localPosition = pos;
                }
            }
        }
    }



    /// <summary>
    /// Stable insertion sort by descending y: each child goes before the first one lower than it,
    /// equal y keeps arrival order, and cost grows with the square of the count.
    /// </summary>
    List<Transform> SortChildrenByY(List<Transform> children)
    {   
        List<Transform> lstChildren = new List<Transform>();
        for (int i = 0; i < children.Count; ++i)
        {
            Transform t = children[i];
            if (i == 0)
            {
                lstChildren.Add(t);
            }
            else
            {
                bool bInsert = false;
                for (var j = 0; j < lstChildren.Count; ++j)
                {
                    if (t.localPosition.y > lstChildren[j].localPosition.y)
                    {
                        lstChildren.Insert(j, t);
                        bInsert = true;
                        break;
                    }
                }

                if (!bInsert)
                {
                    lstChildren.Add(t);
                }
            }
        }
        return lstChildren;
    }
}
