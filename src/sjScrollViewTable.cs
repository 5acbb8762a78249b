/*
 * Vertical scroll view whose items are laid out by an sjTable child, with each item's grid row and
 * column tracked for recycling. Awake must run first: it attaches the table to the "Table" child,
 * hands it to the base scroll view and sets one column and vertical movement. When the view
 * scrolls back toward the top, MoveToBottom takes the last item, puts it in front of the first and
 * gives it the previous data index, keeping the manager's list in screen order.
 */
using UnityEngine;
using System.Collections.Generic;

public class sjScrollViewTable : sjScrollView
{
    private sjTable             Table_;

    public sjScrollViewTable()
    {
    }

    private void Awake()
    {
        Table_ = this.transform.FindChild("Table").gameObject.AddComponent<sjTable>();

        Table_.sorting = UITable.Sorting.None;

        Init(Table_.gameObject);

        HasSetSize_ = true;

        InitVScrollView_ColumnNum(1);
        InitScrollViewMovement(UIScrollView.Movement.Vertical);
    }

    protected override void AddItemToScrollView(sjScrollViewListItem listItem, int nIndex)
    {
        // Vertical views fill row by row, horizontal ones column by column; with 3 columns, index
        // 7 lands in row 2, column 1.
        int nRow = 0;
        int nColumn = 0;
        if (ScrollView_.movement == UIScrollView.Movement.Vertical)
        {
            nRow = nIndex / VScorllView_ColumnNum;
            nColumn = nIndex % VScorllView_ColumnNum;
        }
        else
        {
            nRow = nIndex % HScorllView_RowNum;
            nColumn = nIndex / HScorllView_RowNum;
        }

        listItem.SetRow(nRow);
        listItem.SetColumn(nColumn);

    }

    public override void InitVScrollView_ColumnNum(int nColumnNum)
    {
        base.InitVScrollView_ColumnNum(nColumnNum);
        Table_.columns = nColumnNum;
    }

    public override void InitScrollViewMovement(UIScrollView.Movement movement)
    {
        base.InitScrollViewMovement(movement);
        // Only vertical movement gets a top pivot and alignment, so rows stack downward from the
        // top edge.
        if (ScrollView_.movement == UIScrollView.Movement.Vertical)
        {
            Table_.pivot        = UIWidget.Pivot.Top;
            Table_.cellAlignment = UIWidget.Pivot.Top;
        }
    }

    protected override void InitSize(sjScrollViewListItem listItem)
    {
        int nWidth = listItem.GetWidth();
        int nHeight = listItem.GetHeight();

        ItemWidth_ = nWidth;
        ItemHeight_ = nHeight;

        // The table's y is half the gap between panel and item height: a panel of 400 and an item
        // of 100 give 150.
        Table_.transform.localPosition = new Vector3(xOffset_, (Panel_Height - ItemHeight_) / 2, 0);
    }

    private void OnPanelMove(UIPanel panel)
    {
        ProcessPanelMove(panel);
    }

    public override void ResetPosition()
    {
        base.ResetPosition();
        Table_.Reposition();
    }

    public sjTable GetTable()
    {
        return Table_;
    }

    /// <summary>
    /// Hides every item and rewinds data, data index and panel position to the start; HasSetSize_
    /// is cleared, undoing the value Awake set.
    /// </summary>
    public override void Reset()
    {
        ResetScrollViewObjStatus(false);

        DataMgr_.Reset();

        HasSetSize_ = false;

        CurListItemDataIndex_ = 0;

        Panel_XPosition_ = 0;
        Panel_YPosition_ = 0;
    }

    protected override void MoveToBottom(sjScrollViewListItemManager mgr, sjScrollViewData data, sjScrollViewListItem firstItem, sjScrollViewListItem lastItem)
    {
        int MoveItemDataIndex = firstItem.GetCurListItemDataIndex() - 1;

        Vector3 Pos = firstItem.transform.localPosition;

        int Column = firstItem.GetColumn();
        // An item in column 0 wraps to the last column of the row above, raised by one item height
        // plus spacing; otherwise it sits one column to the left at the same height.
        if (Column == 0)
        {
            int ColumnNum = VScorllView_ColumnNum - 1;
            int RowNum = firstItem.GetRow() - 1;
            lastItem.UpdatePosition(new Vector3(xOffset_ + (ItemWidth_ + HSpace_) * (ColumnNum), Pos.y + ItemHeight_ + VSpace_, 0));
            lastItem.SetColumn(ColumnNum);
            lastItem.SetRow(RowNum);
        }
        else
        {
            int ColumnNum = firstItem.GetColumn() - 1;
            lastItem.UpdatePosition(new Vector3(Pos.x - ItemWidth_ - HSpace_, Pos.y, 0));
            lastItem.SetColumn(ColumnNum);
        }

        UpdateListItemData(lastItem, data);
        lastItem.SetCurListItemDataIndex(MoveItemDataIndex);

        // Moving the item to the front keeps the manager's order matching the data indices.
        mgr.Remove(lastItem);
        mgr.InsertAtBegin(lastItem);

        if (MoveItemDataIndex == 0 && ScrollViewCenter_ != null)
        {
            ScrollViewCenter_.transform.localPosition = lastItem.transform.localPosition;
            
        }
    }
}
