/*
 * Base component for every pooled item: the scroll view records on it the data index, row and
 * column it shows, and reads its UIWidget for size and visibility. UpdateUI, ResetUI,
 * UpdateSingleItem and DeleteItemEffect do nothing here, so subclasses supply the display.
 */
using UnityEngine;

public class sjScrollViewListItem : MonoBehaviour
{
    public int GetCurListItemDataIndex()
    {
        return CurListItemDataIndex_;
    }

    public void SetCurListItemDataIndex(int nIndex)
    {
        CurListItemDataIndex_ = nIndex;
    }

    public void SetRow(int nRow)
    {
        CurRow_ = nRow;
    }

    public void SetColumn(int nColumn)
    {
        CurColumn_ = nColumn;
    }

    public int GetRow()
    {
        return CurRow_;
    }

    public int GetColumn()
    {
        return CurColumn_;
    }

    /// <summary>
    /// The UIWidget is looked up on first use and cached; ProcessPanelMove only recycles an end
    /// item while this is false.
    /// </summary>
    public bool IsVisible()
    {
        if (null == Container_)
        {
            Container_ = this.gameObject.GetComponent<UIWidget>();
        }
        return Container_.isVisible;
    }

    public int GetWidth()
    {
        if (null == Container_)
        {
            Container_ = this.gameObject.GetComponent<UIWidget>();
        }
        return Container_.width;
    }

    public int GetHeight()
    {
        if (null == Container_)
        {
            Container_ = this.gameObject.GetComponent<UIWidget>();
        }
        return Container_.height;
    }

    public void UpdatePosition(Vector3 localPos)
    {
        transform.localPosition = localPos;
    }

    public virtual void UpdateUI(params object[] args)
    {}
    public virtual void ResetUI()
    {}

    public virtual void UpdateSingleItem(params object[] args)
    {}

    public virtual void DeleteItemEffect(params object[] args)
    {}

    private int CurListItemDataIndex_ = 0;
    UIWidget Container_ = null;
    int CurRow_ = 0;
    int CurColumn_ = 0;
};
