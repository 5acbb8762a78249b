/*
 * Shows a long data list in an NGUI scroll view through a small pool of reused item objects. Init
 * sizes the clipping panel from the parent widget and borders, and hooks the panel's clip-move
 * callback. Add stores each entry in DataMgr_. Until 12 items per column (or row) exist, Add also
 * creates or reuses an item from the pool keyed by the component type name and places it on the
 * grid. Later entries are only stored; as the panel scrolls, ProcessPanelMove takes an item that
 * has left the view at one end of the pool, moves it to the other end and refills it with the
 * neighbouring entry. Layout settings (borders, spacing, columns, movement) belong before the
 * first Add, since the first item obtained after a Reset fixes the item size and grid offsets.
 */
using UnityEngine;
using System.Collections.Generic;

public class sjScrollView : MonoBehaviour
{
    protected UIScrollView ScrollView_ = null;
    protected UIPanel ScrollViewPanel_ = null;
    /// <summary>
    /// Child named ScrollViewCenter; AdjustSize gives it the panel's width, height and centre.
    /// </summary>
    protected UIWidget ScrollViewCenter_ = null;
    /// <summary>
    /// Parent's UIWidget; its width and height, less the borders, give the panel size in
    /// AdjustSize.
    /// </summary>
    protected UIWidget Parent_ = null;

    /// <summary>
    /// Local position of the item at row 0, column 0, computed by InitSize; every placement is an
    /// offset from these.
    /// </summary>
    protected float xOffset_ = 0;
    protected float yOffset_ = 0;

    /// <summary>
    /// Insets from the parent's edges; a change through InitBorder only reaches the panel at the
    /// next AdjustSize, for instance via ResetPosition or Reset.
    /// </summary>
    protected int Border_Left = 5;
    protected int Border_Top = 5;
    protected int Border_Right = 5;
    protected int Border_Bottom = 5;
    //Recycle List Item Space.
    protected int HSpace_ = 20;
    //Recycle List Item Space.
    protected int VSpace_ = 20;

    protected sjScrollViewDataManager DataMgr_ = new sjScrollViewDataManager();
    /// <summary>
    /// Size of the first item obtained after a Reset; all items are laid out as if they shared it.
    /// </summary>
    protected int ItemWidth_ = 0;
    protected int ItemHeight_ = 0;
    /// <summary>
    /// Data index given to the next item Add creates; it counts items created since Reset, not data
    /// entries.
    /// </summary>
    protected int CurListItemDataIndex_ = 0;

    /// <summary>
    /// Panel size and centre offset from AdjustSize: a 400 by 300 parent with borders left 20,
    /// right 10, top and bottom 5 gives 370, 290, 5 and 0.
    /// </summary>
    protected int Panel_Width;
    protected int Panel_Height;
    protected int Panel_CenterX;
    protected int Panel_CenterY;

    /// <summary>
    /// Panel position at the last detected move; ProcessPanelMove compares against it and only
    /// updates it after a move of more than 2 units, so slow drags accumulate.
    /// </summary>
    protected float Panel_XPosition_ = 0;
    protected float Panel_YPosition_ = 0;

    /// <summary>
    /// Type name of the last item requested through GetScollViewObj; scrolling and
    /// UpdateCurListItemData only touch that type's pool.
    /// </summary>
    protected string CurPrefabName_ = string.Empty;

    /// <summary>
    /// One item pool per component type name, which is also the template name passed to
    /// UIGlobal.GetUITemplate.
    /// </summary>
    protected Dictionary<string, sjScrollViewListItemManager> MapScrollViewObj_ = new Dictionary<string,sjScrollViewListItemManager>();

    /// <summary>
    /// Columns of a vertical list and rows of a horizontal one; the Init setters clamp them to at
    /// least 1, keeping the divisions in AddItemToScrollView and InitSize away from zero.
    /// </summary>
    protected int VScorllView_ColumnNum = 1;
    protected int HScorllView_RowNum = 1;

    /// <summary>
    /// Item objects allowed per grid line before Add stops creating them; 3 columns give 36 items.
    /// </summary>
    protected static readonly int ListItem_MaxNumPerColumn = 12;
    /// <summary>
    /// Parent for newly created items: this GameObject from Awake, or whatever a subclass passes to
    /// Init.
    /// </summary>
    protected GameObject ListItemParent_;
    protected float TmpSave_XPosition_ = 0;
    protected float TmpSave_YPosition_ = 0;


	// Use this for initialization
	void Awake ()
    {
        // Items are parented directly under the scroll view object.
        Init(gameObject);
	}

    /// <summary>
    /// Needs a UIScrollView and UIPanel on this object, a child named ScrollViewCenter and a parent
    /// with a UIWidget. It sets vertical movement and depth 100 as defaults the Init setters can
    /// override, then sizes the panel with the current borders.
    /// </summary>
    protected void Init(GameObject listItemParent)
    {
        ScrollView_ = gameObject.GetComponent<UIScrollView>();
        ScrollViewPanel_ = gameObject.GetComponent<UIPanel>();
        ScrollViewCenter_ = transform.FindChild("ScrollViewCenter").GetComponent<UIWidget>();

        ScrollView_.movement = UIScrollView.Movement.Vertical;
        ScrollView_.contentPivot = UIWidget.Pivot.Top;
        // Each clip move of the panel, from drag or momentum, calls ProcessPanelMove through
        // OnPanelMove.
        ScrollViewPanel_.onClipMove = OnPanelMove;
        ScrollViewPanel_.depth = 100;

        ScrollView_.momentumAmount = 60;

        ListItemParent_ = listItemParent;
        Parent_ = transform.parent.GetComponent<UIWidget>();
        // AdjustSize and InitSize place the panel and items relative to the parent's centre.
        Parent_.pivot = UIWidget.Pivot.Center;
        AdjustSize();
    }

    /// <summary>
    /// Stores the insets only; the panel keeps its old rect until AdjustSize runs again.
    /// </summary>
    public void InitBorder(int left, int right, int top, int bottom)
    {
        Border_Left = left;
        Border_Right = right;
        Border_Top = top;
        Border_Bottom = bottom;
    }

    public void InitVSpace(int space)
    {
        VSpace_ = space;
    }

    public void InitHSpace(int space)
    {
        HSpace_ = space;
    }

    public void InitDepth(int depth)
    {
        ScrollViewPanel_.depth = depth;
    }

    /// <summary>
    /// 初始滚动条滚动方向.
    /// </summary>
    /// <param name="movement">Movement.</param>
    public virtual void InitScrollViewMovement(UIScrollView.Movement movement)
    {
        ScrollView_.movement = movement;
    }

    /// <summary>
    /// 初始竖滚条显示总列.
    /// </summary>
    /// <param name="nColumnNum">N column number.</param>
    public virtual void InitVScrollView_ColumnNum(int nColumnNum)
    {
        // Values below 1 become 1; set this before the first Add, since InitSize and the placement
        // arithmetic read it.
        VScorllView_ColumnNum = nColumnNum;
        if (VScorllView_ColumnNum < 1)
        {
            VScorllView_ColumnNum = 1;
        }
    }

    public virtual void InitHScrollView_RowNum(int nRowNum)
    {
        HScorllView_RowNum = nRowNum;
        if (HScorllView_RowNum < 1)
        {
            HScorllView_RowNum = 1;
        }
    }

    /// <summary>
    /// Returns the view to empty: re-sizes the panel back to the origin, passes false to every
    /// pool's ResetScrollViewObjStatus, clears the data and lets the next item obtained measure the
    /// size again. Pooled objects stay in their managers for reuse by Add.
    /// </summary>
    public virtual void Reset()
    {
        ResetPosition();
        ResetScrollViewObjStatus(false);
        DataMgr_.Reset();

        HasSetSize_ = false;
        CurListItemDataIndex_ = 0;

        // Zeroed to match the panel position AdjustSize just restored, so the next clip move is
        // not read as a large scroll.
        Panel_XPosition_ = 0;
        Panel_YPosition_ = 0;
    }

    /// <summary>
    /// Clears only the data; items keep their positions and data indices, so a later
    /// UpdateCurListItemData refills them from whatever entries are added afterwards.
    /// </summary>
    public void ResetForUpdateCurListData()
    {
        DataMgr_.Reset();
    }

    /// <summary>
    /// Re-applies size and borders, which also moves the panel to the origin with zero clip offset,
    /// then invalidates the panel so NGUI recalculates its widgets.
    /// </summary>
    public virtual void ResetPosition()
    {
        AdjustSize();
        ScrollViewPanel_.Invalidate(true);
    }

    protected void ResetScrollViewObjStatus(bool bActive)
    {
        // Walks a copy of the keys and forwards the flag to every pool.
        List<string> CurList = new List<string>(MapScrollViewObj_.Keys);

        for (int i = 0; i < CurList.Count; i++)
        {
            string strPrefabName = CurList[i];
            sjScrollViewListItemManager Mgr = MapScrollViewObj_[strPrefabName];
            Mgr.ResetScrollViewObjStatus(bActive);
        }
    }

    /// <summary>
    /// Always stores the entry; an item is created or reused only while the data count is within
    /// GetMaxItemCount, otherwise null is returned and the entry appears later through scrolling.
    /// With 1 column the thirteenth Add returns null.
    /// </summary>
    public GameObject Add<T>(object param1 = null, object param2 = null, object param3 = null, object param4 = null, object param5 = null) where T : Component
    {
        sjScrollViewData data = DataMgr_.Add(param1, param2, param3, param4, param5);
        if (DataMgr_.GetCount() <= this.GetMaxItemCount())
        {
            // Reuses the pooled item at this position when one exists, so after Reset the same
            // objects are refilled.
            sjScrollViewListItem item = this.GetScollViewObj<T>(CurListItemDataIndex_, ListItemParent_);
            item.gameObject.SetActive(true);
            item.SetCurListItemDataIndex(CurListItemDataIndex_);
            UpdateListItemData(item, data);
            // Placement uses the offsets InitSize set, which GetScollViewObj has just triggered
            // for the first item.
            AddItemToScrollView(item, CurListItemDataIndex_);
            CurListItemDataIndex_++;
            return item.gameObject;
        }

        return null;
    }

    public void AddData<T>(object param1 = null, object param2 = null, object param3 = null, object param4 = null, object param5 = null) where T : Component
    {
        DataMgr_.Add(param1, param2, param3, param4, param5);
    }

    /// <summary>
    /// Vertical lists fill rows left to right, horizontal lists fill columns top to bottom: with 3
    /// columns index 7 becomes row 2, column 1; with 2 rows it becomes row 1, column 3.
    /// </summary>
    protected virtual void AddItemToScrollView(sjScrollViewListItem listItem, int nIndex)
    {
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
        // Columns step right by item width plus HSpace_ and rows step down by item height plus
        // VSpace_ from the row 0, column 0 position.
        listItem.UpdatePosition(new Vector3(xOffset_ + nColumn * (ItemWidth_ + HSpace_), yOffset_ - (ItemHeight_ + VSpace_)*nRow, 0));
    }

    /// <summary>
    /// Removes only the data entry; shown items keep their old content and data index until
    /// UpdateCurListItemData refreshes them.
    /// </summary>
    public virtual void Remove(int nIndex)
    {
        DataMgr_.RemoveAt(nIndex);
    }

    /// <summary>
    /// Cleared by Reset so the next item obtained re-measures the item size and offsets.
    /// </summary>
    protected bool HasSetSize_ = false;

    /// <summary>
    /// T's type name picks both the pool and the template, and becomes CurPrefabName_. A new object
    /// is built only when the pool has no item at nIndex; null comes back when no template of that
    /// name exists.
    /// </summary>
    public sjScrollViewListItem GetScollViewObj<T>(int nIndex, GameObject parent) where T : Component
    {
        string strPrefabName = typeof(T).Name;
        CurPrefabName_ = strPrefabName;

        sjScrollViewListItemManager Mgr = null;
        if (!MapScrollViewObj_.ContainsKey(strPrefabName))
        {
            Mgr = new sjScrollViewListItemManager();
            MapScrollViewObj_[strPrefabName] = Mgr;
        }
        else
        {
            Mgr = MapScrollViewObj_[strPrefabName];
        }

        sjScrollViewListItem item = Mgr.Query(nIndex);
        if (null == item)
        {
            GameObject obj = UIGlobal.GetUITemplate(strPrefabName);
            if (null == obj)
            {
                return null;
            }

            // Instantiates the template under parent, adds T, then zeroes its local position and
            // sets unit scale before placement.
            GameObject go = NGUITools.AddChild(parent, obj);
            T _widget = go.AddComponent<T>();
            _widget.transform.localPosition = new Vector3(0,0,0);
            _widget.transform.localScale = new Vector3(1, 1, 1);

            // The item reference comes from sjScrollViewListItem on the new object, so T or the
            // template has to provide that component.
            item = go.GetComponent<sjScrollViewListItem>();
            Mgr.Add(item);
        }
          
        // Only the first item after a Reset is measured, so every item is assumed to match it.
        if (!HasSetSize_)
        {
            InitSize(item);
            HasSetSize_ = true;
        }

        return item;
    }

    /// <summary>
    /// Computes the row 0, column 0 position with integer arithmetic and needs AdjustSize to have
    /// run first. Vertical, with a 390 by 290 panel, 3 columns and item height 60: x is -390*2/6 =
    /// -130 and y is 145 - 30 + 0 = 115. Horizontal swaps the roles, spreading rows along y and
    /// starting the first column near the left edge.
    /// </summary>
    protected virtual void InitSize(sjScrollViewListItem listItem)
    {
        int nWidth = listItem.GetWidth();
        int nHeight = listItem.GetHeight();

        if (ScrollView_.movement == UIScrollView.Movement.Vertical)
        {
            xOffset_ = -Panel_Width * (VScorllView_ColumnNum - 1) / (2* VScorllView_ColumnNum);
            yOffset_ = Panel_Height / 2 - nHeight / 2 + Panel_CenterY;
        }
        else
        {
            xOffset_ = -(Panel_Width / 2 -  nWidth / 2 + Panel_CenterX);
            yOffset_ = Panel_Height * (HScorllView_RowNum - 1) / (2 * HScorllView_RowNum);
        }

        ItemWidth_ = nWidth;
        ItemHeight_ = nHeight;
    }

    /// <summary>
    /// Sizes the clipping panel to the parent less the borders, centred on half the border
    /// difference, and puts the panel back at the origin with zero clip offset, which scrolls the
    /// view to its start.
    /// </summary>
    public virtual void AdjustSize()
    {
        Panel_Width = Parent_.width - Border_Left - Border_Right;
        Panel_Height = Parent_.height - Border_Top - Border_Bottom;

        Panel_CenterX = (Border_Left - Border_Right) / 2;
        Panel_CenterY = (Border_Bottom - Border_Top) / 2;

        //adjust the width and height of the panel
        ScrollViewPanel_.SetRect(Panel_CenterX, Panel_CenterY, Panel_Width, Panel_Height);
        ScrollViewPanel_.transform.localPosition = new Vector3(0, 0, 0);
        ScrollViewPanel_.clipOffset = new Vector2(0, 0);

        //adjust the position of the parent height
        ScrollViewCenter_.width = Panel_Width;
        ScrollViewCenter_.height = Panel_Height;
        ScrollViewCenter_.transform.localPosition = new Vector3(Panel_CenterX, Panel_CenterY, 0);
    }

    void OnPanelMove(UIPanel panel)
    {
        ProcessPanelMove(panel);
    }

    /// <summary>
    /// Does nothing while all data fits in items. Otherwise it finds the scroll direction from the
    /// change in panel position, records the new position, and for each slot in one grid line moves
    /// one item from the end that scrolled out to the opposite end. Each loop stops early when that
    /// end item is still visible or no neighbouring entry exists.
    /// </summary>
    protected void ProcessPanelMove(UIPanel panel)
    {
        if (DataMgr_.GetCount() <= GetMaxItemCount())
        {
            return;
        }

        e_MoveDirection moveDirection = e_MoveDirection.None;
        // Changes of 2 units or less are ignored and not recorded.
        int nXOffset = 2;
        //x
        Vector3 pos = ScrollViewPanel_.transform.localPosition;
        float nX = pos.x;
        if (nX - Panel_XPosition_ > nXOffset)
        {
            moveDirection = e_MoveDirection.ToRight;
        }
        if (Panel_XPosition_ - nX > nXOffset)
        {
            moveDirection = e_MoveDirection.ToLeft;
        }

        //y
        float nY = ScrollViewPanel_.transform.localPosition.y;
        int nYOffset = 2;
        if (nY - Panel_YPosition_ > nYOffset)
        {
            // Rising panel y brings later entries into view, so the front item is sent to the
            // back.
            moveDirection = e_MoveDirection.ToTop;
        }
        if (Panel_YPosition_ - nY > nYOffset)
        {
            moveDirection = e_MoveDirection.ToBottom;
        }

        if (e_MoveDirection.None == moveDirection)
        {
            return;
        }

        Panel_XPosition_ = nX;
        Panel_YPosition_ = nY;

        // Only the pool of the last requested item type is recycled.
        if (!MapScrollViewObj_.ContainsKey(CurPrefabName_))
        {
            return;
        }

        sjScrollViewListItemManager Mgr = MapScrollViewObj_[CurPrefabName_];
        switch(moveDirection)
        {

            case e_MoveDirection.ToLeft:
                {
                    // Horizontal lists recycle up to one full column, one item per row.
                    for(int i = 0; i < HScorllView_RowNum; i++)
                    {
                        sjScrollViewListItem FirstItem = Mgr.GetFirst();
                        if (null == FirstItem)
                        {
                            return;
                        }
                        // Stops once the front item is back in view, so only items already
                        // scrolled out are moved.
                        if (FirstItem.IsVisible())
                        {
                            return;
                        }

                        //get item index
                        sjScrollViewListItem LastItem = Mgr.GetLast();
                        if (null == LastItem)
                        {
                            return;
                        }
                        int nLastItemIndex = LastItem.GetCurListItemDataIndex();
                        int nNextIndex = nLastItemIndex + 1;

                        //Get data
                        sjScrollViewData CurData = DataMgr_.Query(nNextIndex);
                        if (null == CurData)
                        {
                            return;
                        }

                        // Both ends are re-activated, since UpdateCurListItemData can leave items
                        // without data inactive.
                        FirstItem.gameObject.SetActive(true);
                        LastItem.gameObject.SetActive(true);

                        MoveToLeft(Mgr, CurData, FirstItem, LastItem);
                    }
                }
                break;
            case e_MoveDirection.ToRight:
                {
                    for (int i = 0; i < HScorllView_RowNum; i++)
                    {
                        sjScrollViewListItem LastItem = Mgr.GetLast();
                        if (null == LastItem)
                        {
                            return;
                        }

                        if (LastItem.IsVisible())
                        {
                            return;
                        }

                        //get item index
                        sjScrollViewListItem FirstItem = Mgr.GetFirst();
                        if (null == FirstItem)
                        {
                            return;
                        }
                        int nFirstItemIndex = FirstItem.GetCurListItemDataIndex();
                        // The back item takes the entry before the front one; below index 0 Query
                        // returns null and the loop ends.
                        int nNextIndex = nFirstItemIndex - 1;

                        //Get data
                        sjScrollViewData CurData = DataMgr_.Query(nNextIndex);
                        if (null == CurData)
                        {
                            return;
                        }

                        FirstItem.gameObject.SetActive(true);
                        LastItem.gameObject.SetActive(true);

                        MoveToRight(Mgr, CurData, FirstItem, LastItem);
                    }
                }
                break;
            case e_MoveDirection.ToTop:
                {
                    // Vertical lists recycle up to one full row, one item per column.
                    for (int i = 0; i < VScorllView_ColumnNum; i++)
                    {
                        sjScrollViewListItem FirstItem = Mgr.GetFirst();
                        if (null == FirstItem)
                        {
                            return;
                        }
                        if (FirstItem.IsVisible())
                        {
                            return;
                        }

                        //get item index
                        sjScrollViewListItem LastItem = Mgr.GetLast();
                        if (null == LastItem)
                        {
                            return;
                        }
                        int nLastItemIndex = LastItem.GetCurListItemDataIndex();
                        int nNextIndex = nLastItemIndex + 1;

                        //Get data
                        sjScrollViewData CurData = DataMgr_.Query(nNextIndex);
                        if (null == CurData)
                        {
                            return;
                        }

                        FirstItem.gameObject.SetActive(true);
                        LastItem.gameObject.SetActive(true);

                        MoveToTop(Mgr, CurData, FirstItem, LastItem);
                    }
                }
                break;
            case e_MoveDirection.ToBottom:
                {
                    for (int i = 0; i < VScorllView_ColumnNum; i++)
                    {
                        sjScrollViewListItem LastItem = Mgr.GetLast();
                        if (null == LastItem)
                        {
                            return;
                        }
                        if (LastItem.IsVisible())
                        {
                            return;
                        }

                        //get item index
                        sjScrollViewListItem FirstItem = Mgr.GetFirst();
                        if (null == FirstItem)
                        {
                            return;
                        }
                        int nFirstItemIndex = FirstItem.GetCurListItemDataIndex();
                        // The back item takes the entry before the front one; below index 0
                        // recycling stops.
                        int nNextIndex = nFirstItemIndex - 1;

                        //Get data
                        sjScrollViewData CurData = DataMgr_.Query(nNextIndex);
                        if (null == CurData)
                        {
                            return;
                        }

                        FirstItem.gameObject.SetActive(true);
                        LastItem.gameObject.SetActive(true);

                        MoveToBottom(Mgr, CurData, FirstItem, LastItem);
                    }
                }
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Places the front item just after the back item in a horizontal list: below it in the same
    /// column, or at the top of the next column when the back item is in the last row. With 2 rows,
    /// a back item at row 1, column 5 sends it to row 0, column 6. It then takes the next data
    /// index and moves to the end of the pool.
    /// </summary>
    protected virtual void MoveToLeft(sjScrollViewListItemManager mgr, sjScrollViewData data, sjScrollViewListItem firstItem, sjScrollViewListItem lastItem)
    {
        int nNextIndex = lastItem.GetCurListItemDataIndex() + 1; 
        Vector3 vLastPos = lastItem.transform.localPosition;
        int nLastItemRow = lastItem.GetRow();
        if(nLastItemRow == HScorllView_RowNum - 1)
        {
            int nNewItemColumn = lastItem.GetColumn() + 1;
            int nNewItemRow = 0;

            firstItem.UpdatePosition(new Vector3(vLastPos.x + ItemWidth_ + HSpace_, yOffset_, 0));
            firstItem.SetColumn(nNewItemColumn);
            firstItem.SetRow(nNewItemRow);
        }
        else
        {
            int nNewItemColumn = lastItem.GetColumn();
            int nNewItemRow = lastItem.GetRow() + 1;

            firstItem.UpdatePosition(new Vector3(vLastPos.x, vLastPos.y - ItemHeight_ - VSpace_, 0));
            firstItem.SetColumn(nNewItemColumn);
            firstItem.SetRow(nNewItemRow);
        }

        UpdateListItemData(firstItem, data);
        firstItem.SetCurListItemDataIndex(nNextIndex);
        mgr.Remove(firstItem);
        mgr.InsertAtEnd(firstItem);
    }

    /// <summary>
    /// Reverse of MoveToLeft: the back item goes just before the front item, one row up or, from
    /// row 0, to the last row of the previous column, takes the previous data index and moves to
    /// the start of the pool.
    /// </summary>
    protected virtual void MoveToRight(sjScrollViewListItemManager mgr, sjScrollViewData data, sjScrollViewListItem firstItem, sjScrollViewListItem lastItem)
    {
        int nNextIndex = firstItem.GetCurListItemDataIndex() - 1;
        Vector3 vFirstPos = firstItem.transform.localPosition;
        int nFirstItemRow = firstItem.GetRow();
        if (nFirstItemRow == 0)
        {
            int nNewItemColumn = firstItem.GetColumn() - 1;
            int nNewItemRow = HScorllView_RowNum - 1;

            lastItem.UpdatePosition(new Vector3(vFirstPos.x - ItemWidth_ - HSpace_, yOffset_ - (ItemHeight_ + VSpace_) * nNewItemRow, 0));
            lastItem.SetColumn(nNewItemColumn);
            lastItem.SetRow(nNewItemRow);
        }
        else
        {
            int nNewItemColumn = firstItem.GetColumn();
            int nNewItemRow = nFirstItemRow - 1;

            lastItem.UpdatePosition(new Vector3(vFirstPos.x, yOffset_ - (ItemHeight_ + VSpace_) * nNewItemRow, 0));
            lastItem.SetColumn(nNewItemColumn);
            lastItem.SetRow(nNewItemRow);
        }

        UpdateListItemData(lastItem, data);
        lastItem.SetCurListItemDataIndex(nNextIndex);
        mgr.Remove(lastItem);
        mgr.InsertAtBegin(lastItem);
    }

    /// <summary>
    /// Vertical counterpart of MoveToLeft: the front item goes right of the back item in its row,
    /// or to column 0 of the next row when the back item ends its row. With 3 columns, a back item
    /// at row 4, column 2 sends it to row 5, column 0, one item height plus VSpace_ lower.
    /// </summary>
    protected virtual void MoveToTop(sjScrollViewListItemManager mgr, sjScrollViewData data, sjScrollViewListItem firstItem, sjScrollViewListItem lastItem)
    {
        int nNextIndex = lastItem.GetCurListItemDataIndex() + 1;
        Vector3 vLastPos = lastItem.transform.localPosition;
        int nLastItemColumn = lastItem.GetColumn();
        if (nLastItemColumn == VScorllView_ColumnNum - 1)
        {
            int nNewItemColumn = 0;
            int nNewItemRow = lastItem.GetRow() + 1;

            firstItem.UpdatePosition(new Vector3(xOffset_, vLastPos.y - ItemHeight_ - VSpace_, 0));
            firstItem.SetRow(nNewItemRow);
            firstItem.SetColumn(nNewItemColumn);
        }
        else
        {
            int nNewItemColumn = lastItem.GetColumn() + 1;

            firstItem.UpdatePosition(new Vector3(vLastPos.x + ItemWidth_ + HSpace_, vLastPos.y, 0));
            firstItem.SetColumn(nNewItemColumn);
        }

        UpdateListItemData(firstItem, data);
        firstItem.SetCurListItemDataIndex(nNextIndex);
        mgr.Remove(firstItem);
        mgr.InsertAtEnd(firstItem);
    }

    /// <summary>
    /// Reverse of MoveToTop: the back item goes left of the front item, or to the last column of
    /// the previous row when the front item is in column 0, and becomes the new front of the pool
    /// with the previous data index.
    /// </summary>
    protected virtual void MoveToBottom(sjScrollViewListItemManager mgr, sjScrollViewData data, sjScrollViewListItem firstItem, sjScrollViewListItem lastItem)
    {
        int nNextIndex = firstItem.GetCurListItemDataIndex() - 1;
        Vector3 vFirstPos = firstItem.transform.localPosition;
        int nFirstItemColumn = firstItem.GetColumn();
        if (nFirstItemColumn == 0)
        {
            int nNewItemColumn = VScorllView_ColumnNum - 1;
            int nNewItemRow = firstItem.GetRow() - 1;

            lastItem.UpdatePosition(new Vector3(xOffset_ + (ItemWidth_ + HSpace_) * nNewItemColumn, vFirstPos.y + ItemHeight_ + VSpace_, 0));
            lastItem.SetColumn(nNewItemColumn);
            lastItem.SetRow(nNewItemRow);
        }
        else
        {
            int nNewItemColumn = firstItem.GetColumn() - 1;

            lastItem.UpdatePosition(new Vector3(vFirstPos.x - ItemWidth_ - HSpace_, vFirstPos.y, 0));
            lastItem.SetColumn(nNewItemColumn);
        }

        UpdateListItemData(lastItem, data);
        lastItem.SetCurListItemDataIndex(nNextIndex);
        mgr.Remove(lastItem);
        mgr.InsertAtBegin(lastItem);
    }

    /// <summary>
    /// Clears the item with ResetUI, then passes the leading non-null parameters to UpdateUI; the
    /// first null ends the list, so data (a, null, c) calls UpdateUI(a) and c is never passed.
    /// </summary>
    protected void UpdateListItemData(sjScrollViewListItem listItem, sjScrollViewData data)
    {
        listItem.ResetUI();
        if (data.GetParam1() != null)
        {
            if (data.GetParam2() != null)
            {
                if (data.GetParam3() != null)
                {
                    if (data.GetParam4() != null)
                    {
                        if (data.GetParam5() != null)
                        {
                            listItem.UpdateUI(data.GetParam1(), data.GetParam2(), data.GetParam3(), data.GetParam4(), data.GetParam5());
                        }
                        else
                        {
                            listItem.UpdateUI(data.GetParam1(), data.GetParam2(), data.GetParam3(), data.GetParam4());
                        }
                    }
                    else
                    {
                        listItem.UpdateUI(data.GetParam1(), data.GetParam2(), data.GetParam3());
                    }
                }
                else
                {
                    listItem.UpdateUI(data.GetParam1(), data.GetParam2());
                }
            }
            else
            {
                listItem.UpdateUI(data.GetParam1());
            }
        }
        else
        {
            listItem.UpdateUI();
        }
    }

    /// <summary>
    /// Bound on pooled items; once the data count exceeds it, Add stops creating items and
    /// ProcessPanelMove starts recycling.
    /// </summary>
    protected int GetMaxItemCount()
    {
        if (ScrollView_.movement == UIScrollView.Movement.Vertical)
        {
            return ListItem_MaxNumPerColumn * VScorllView_ColumnNum;
        }
        else
        {
            return ListItem_MaxNumPerColumn * HScorllView_RowNum;
        }
    }

    /// <summary>
    /// Calls UpdateSingleItem with the same arguments on every pooled item of type T, visible or
    /// not.
    /// </summary>
    public void UpdateShowedItems<T>(params object[] args) where T : Component
    {
        sjScrollViewListItemManager mgr = GetItemListMgr<T>(ListItemParent_);

        for (int i = 0; i < mgr.GetCount();i++ )
        {
            sjScrollViewListItem item = mgr.Query(i);
            item.UpdateSingleItem(args);
        }
    }

    /// <summary>
    /// 获取条目的对象.
    /// </summary>
    /// <returns>The item object by index.</returns>
    /// <param name="args">Arguments.</param>
    /// <typeparam name="T">The 1st type parameter.</typeparam>
    public GameObject GetItemObjByIndex<T>(params object[] args) where T : Component
    {
        // args[0] must be a boxed int; it is a position in the pool, whose order shifts as items
        // are recycled, not a data index.
        int nIndex = (int)args[0];
        sjScrollViewListItemManager mgr = GetItemListMgr<T>(ListItemParent_);
        if (nIndex < mgr.GetCount())
        {
            return (mgr.Query(nIndex) as sjScrollViewListItem).gameObject;
        }
        return null;
    }

    /// <summary>
    /// 条目删除效果.
    /// </summary>
    /// <param name="args">Arguments.</param>
    /// <typeparam name="T">The 1st type parameter.</typeparam>
    public void DeleteItemsEffect<T>(params object[] args) where T : Component
    {
        // Forwards args to DeleteItemEffect on every pooled item of type T.
        sjScrollViewListItemManager mgr = GetItemListMgr<T>(ListItemParent_);
        
        for (int i = 0; i < mgr.GetCount(); i++)
        {
            sjScrollViewListItem item = mgr.Query(i);
            item.DeleteItemEffect(args);
        }
    }

    /// <summary>
    /// Returns, creating it if needed, the pool for T's type name; unlike GetScollViewObj it leaves
    /// CurPrefabName_ unchanged.
    /// </summary>
    public sjScrollViewListItemManager GetItemListMgr<T>(GameObject parent) where T : Component
    {
        string strPrefabName = typeof(T).Name;

        sjScrollViewListItemManager Mgr = null;
        if (!MapScrollViewObj_.ContainsKey(strPrefabName))
        {
            Mgr = new sjScrollViewListItemManager();
            MapScrollViewObj_[strPrefabName] = Mgr;
        }
        else
        {
            Mgr = MapScrollViewObj_[strPrefabName];
        }

        return Mgr;
    }

    public int GetItemWidth()
    {
        return ItemWidth_;
    }

    public int GetItemHeight()
    {
        return ItemHeight_;
    }

    /// <summary>
    /// Refills every pooled item of the current type from the entry at its own data index,
    /// re-activating it, or hides it when that entry no longer exists, for example after Remove.
    /// </summary>
    public void UpdateCurListItemData()
    {
        sjScrollViewListItemManager Mgr = null;
        MapScrollViewObj_.TryGetValue(CurPrefabName_, out Mgr);
        if (null == Mgr)
        {
            return;
        }

        sjScrollViewListItem FirstItem = Mgr.GetFirst();
        if (null == FirstItem)
        {
            return;
        }

        int nStartIndex = FirstItem.GetCurListItemDataIndex();
        int nViewMaxItemCount = Mgr.GetCount();
        // Visits each pool position once, starting at the first item's data index modulo the pool
        // size: with index 14 and 12 items the order is 2 to 11, then 0 and 1.
        for (int nIndex = nStartIndex; nIndex < nStartIndex + nViewMaxItemCount; nIndex++)
        {
            int nItemOrder = nIndex % nViewMaxItemCount;
            sjScrollViewListItem item = Mgr.Query(nItemOrder);
            if (null == item)
            {
                GameLog.LogError("列表项[" + nItemOrder + "]为空");
                continue;
            }
            item.gameObject.SetActive(true);

            int nDataIndex = item.GetCurListItemDataIndex();
            sjScrollViewData data = DataMgr_.Query(nDataIndex);
            if (data != null)
            {
                UpdateListItemData(item, data);
            }
            else
            {
                item.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Height of n rows without the trailing gap: item height 60 and VSpace_ 20 give 80*3 - 20 =
    /// 220 for n = 3.
    /// </summary>
    private int GetHeightByIndex(int nIndex)
    {
        if (nIndex < 1)
        {
            return 0;
        }
        return (ItemHeight_ + VSpace_) * nIndex - VSpace_;
    }

    /// <summary>
    /// Used when every entry has an item. Indices within the first screen need no move; otherwise
    /// the bottom of the first nDataIndex rows is brought to the panel's middle: height 290, item
    /// 60, gap 20 and index 10 give 780 - 145 = 635.
    /// </summary>
    public void LocationLessDataCount(int nMaxItemCountPerView, int nDataIndex)
    {
        if (nDataIndex < nMaxItemCountPerView)
        {
            return;
        }

        int nHeight = (int)ScrollViewPanel_.height;
        int nTotalHeightByIndex = GetHeightByIndex(nDataIndex);
        int nNewModifyHeight = nTotalHeightByIndex - nHeight / 2;
        // Position and clip offset change in opposite directions, as UIScrollView moves its panel,
        // so the clip area stays put on screen while the content shifts.
        ScrollViewPanel_.transform.localPosition = new Vector3(0, nNewModifyHeight, 0);
        ScrollViewPanel_.clipOffset = new Vector2(0, -nNewModifyHeight);
    }

    /// <summary>
    /// Used when entries outnumber items. Near the end of the data, items take the final data
    /// indices from the back of the pool forward and the panel scrolls to the bottom of the pooled
    /// rows. Otherwise items are renumbered so the target sits about mid-view without moving the
    /// panel. Either way UpdateCurListItemData then refills them.
    /// </summary>
    public void LocationLessItemCount(int nMaxItemCountPerView, int nDataIndex, List<sjScrollViewListItem> itemList, int nTotalDataCount, int nTotalItemCount)
    {
        if (nDataIndex <= nMaxItemCountPerView)
        {
            return;
        }

        int nHeight = (int)ScrollViewPanel_.height;

        if (nDataIndex >= nTotalDataCount - nMaxItemCountPerView)
        {
            int nBeginIndex = nTotalDataCount - 1;
            for (int i = itemList.Count - 1; i >= 0; i--)
            {
                sjScrollViewListItem listItem = itemList[i];
                listItem.SetCurListItemDataIndex(nBeginIndex);

                nBeginIndex--;
            }

            int nTotalHeightByIndex = GetHeightByIndex(nTotalItemCount);
            int nNewModifyHeight = nTotalHeightByIndex - nHeight;
            ScrollViewPanel_.transform.localPosition = new Vector3(0, nNewModifyHeight, 0);
            ScrollViewPanel_.clipOffset = new Vector2(0, -nNewModifyHeight);
        }
        else
        {
            // With 4 items per view and target 20, nViewNum is 3 and numbering starts at 18,
            // putting the target third.
            int nViewNum = nMaxItemCountPerView / 2 + 1;
            int nBeginIndex = nDataIndex - nViewNum + 1;

            for (int i = 0; i < itemList.Count; i++)
            {
                sjScrollViewListItem listItem = itemList[i];
                listItem.SetCurListItemDataIndex(nBeginIndex);

                // Reaching the last data index hides that item and restarts numbering at 0 for any
                // later items.
                if (nBeginIndex >= nTotalDataCount - 1)
                {
                    nBeginIndex = 0;
                    listItem.gameObject.SetActive(false);
                }
                else
                {
                    nBeginIndex++;
                }
            }
        }

        UpdateCurListItemData();
    }

    /// <summary>
    /// Estimates items per view as panel height over row pitch plus one (290 / 80 + 1 = 4), then
    /// takes the renumbering path only when the data outnumber the pool. CurPrefabName_ must name
    /// an existing pool, so an item has to have been created already.
    /// </summary>
    public void LocationByDataIndex(int nDataIndex)
    {
        GameLog.Log("定位[" + nDataIndex + "]");
        int nHeight = (int)ScrollViewPanel_.height;
        int nOffset = ItemHeight_ + VSpace_;
        int nMaxItemCountPerView = nHeight / nOffset + 1;

        int nTotalDataCount = DataMgr_.GetCount();
        sjScrollViewListItemManager mgr = MapScrollViewObj_[CurPrefabName_];
        if (mgr == null)
        {
            return;
        }
        int nTotalItemCount = mgr.GetCount();
        if (nTotalDataCount <= nTotalItemCount)
        {
            LocationLessDataCount(nMaxItemCountPerView, nDataIndex);
        }
        else
        {
            LocationLessItemCount(nMaxItemCountPerView, nDataIndex, mgr.GetItemList(), nTotalDataCount, nTotalItemCount);
        }

    }

    /// <summary>
    /// Destroys every pooled item of type T at once and empties the pool; data, HasSetSize_ and
    /// CurListItemDataIndex_ are left as they are.
    /// </summary>
    public void ClearAllObj<T>(params object[] args) where T : Component
    {
        sjScrollViewListItemManager mgr = GetItemListMgr<T>(ListItemParent_);

        for (int i = 0; i < mgr.GetCount(); i++)
        {
            sjScrollViewListItem item = mgr.Query(i);
            if (item != null)
            {
                GameObject.DestroyImmediate(item.gameObject);
            }
        }
        mgr.GetItemList().Clear();
    }
};
