/*
 * Lays out a row or column of reward tips, each an icon sprite beside a number label. The group
 * reuses pooled tip items by index. Reset hides them all and rewinds the index and offsets. Each
 * Add call then takes the next item, places it at the running offset and moves that offset by the
 * item's width or height plus spacing along the chosen axis. SetMovement and InitSpace should be
 * called before adding, because the axis decides which offset advances.
 */
using UnityEngine;
using System.Collections.Generic;

public class sjRewardTipItem : MonoBehaviour
{
    private UISprite TipIcon_;
    private UILabel Value_;
    private UIWidget TipIconContainer_;
    private UIWidget ValueContainer_;

    void Awake()
    {
        // The prefab must have children named "Icon" and "Value"; if one is missing, FindChild
        // returns null and the GetComponent call throws.
        TipIcon_ = transform.FindChild("Icon").GetComponent<UISprite>();
        Value_ = transform.FindChild("Value").GetComponent<UILabel>();

        TipIconContainer_ = TipIcon_.GetComponent<UIWidget>();
        ValueContainer_ = Value_.GetComponent<UIWidget>();
    }

	void Start()
	{

	}

	void Update()
	{

	}

    public void ResetIconScale(float scale)
    {
        TipIcon_.transform.localScale = Vector3.one * scale;
    }


    public void UpdateUI(string icon, int value)
    {
        // Runs the lookups on demand, so UpdateUI also works on an item whose Awake has not run
        // yet.
        if(null == TipIcon_)
        {
            Awake();
        }

        TipIcon_.spriteName = icon;
        // Resizes the sprite to the new icon's native size, so GetWidth and GetHeight read after
        // UpdateUI reflect this icon.
        TipIcon_.MakePixelPerfect();
        Value_.text = value.ToString();
    }


    public int GetWidth()
    {
        // Returns the icon width plus the label width. For example, an icon 40 wide and a label 60
        // wide give 100.
        return TipIconContainer_.width + ValueContainer_.width;
    }


    public int GetHeight()
    {
        return TipIconContainer_.height;
    }

    public void UpdatePosition(Vector3 pos)
    {
        transform.localPosition = pos;
    }
}





public class sjRewardTipItemGroup : MonoBehaviour 
{
    /// <summary>
    /// The local position where the next tip goes. The y value only decreases, so vertical lists
    /// grow downward from the origin.
    /// </summary>
    private float xOffset_ = 0;
    private float yOffset_ = 0;
    private List<sjRewardTipItem> ItemList_ = new List<sjRewardTipItem>();
    private int xSpace, ySpace;
    private int nIndex_ = 0;
    private UIWidget Container_;
    private UIScrollView.Movement Movement_;

    void Awake()
    {
        Container_ = gameObject.GetComponent<UIWidget>();
        // With a left pivot, tips laid out from x = 0 start at the container's left edge.
        Container_.pivot = UIWidget.Pivot.Left;
    }

    public void Reset()
    {
        xOffset_ = 0;
        yOffset_ = 0;
        nIndex_ = 0;

        for(int i = 0; i < ItemList_.Count; ++i)
        {
            ItemList_[i].gameObject.SetActive(false);
        }
    }

    public void SetMovement(UIScrollView.Movement movement)
    {
        Movement_ = movement;
    }

   

    public void InitSpace(int space)
    {
        // Reads Movement_, so SetMovement must be called first, or the spacing lands on the wrong
        // axis or is not set.
        if(UIScrollView.Movement.Horizontal == Movement_)
        {
            xSpace = space;
        }

        else if(UIScrollView.Movement.Vertical == Movement_)
        {
            ySpace = space;
        }
    }

    public void InitSpace(int xSpace, int ySpace)
    {
        this.xSpace = xSpace;
        this.ySpace = ySpace;
    }

   
    public void AddMoney(int nMoney)
    {
        // A non-positive amount adds nothing and does not use up a pool index.
        if(nMoney <= 0)
        {
            return;
        }

        // The post-increment uses the current slot, and the next Add call gets the following one.
        sjRewardTipItem iRewardTipItem = GetRewardTipItem(nIndex_++);
        iRewardTipItem.gameObject.SetActive(true);
        iRewardTipItem.transform.localPosition = new Vector3(xOffset_, yOffset_, 0);
        iRewardTipItem.UpdateUI("icon_jinbi", nMoney);

        if(UIScrollView.Movement.Horizontal == Movement_)
        {
            // With a width of 100 and an xSpace of 10, the next tip starts 110 further right.
            xOffset_ += iRewardTipItem.GetWidth() + xSpace;
        }

        else if(UIScrollView.Movement.Vertical == Movement_)
        {
            yOffset_ -= (iRewardTipItem.GetHeight() + ySpace);
        }
    }

    public void AddExp(int nExp)
    {
        if(nExp <= 0)
        {
            return;
        }

        sjRewardTipItem iRewardTipItem = GetRewardTipItem(nIndex_++);
        iRewardTipItem.gameObject.SetActive(true);
        iRewardTipItem.transform.localPosition = new Vector3(xOffset_, yOffset_, 0);
        iRewardTipItem.UpdateUI("icon_EXP", nExp);

        if(UIScrollView.Movement.Horizontal == Movement_)
        {
            xOffset_ += iRewardTipItem.GetWidth() + xSpace;
        }

        else if(UIScrollView.Movement.Vertical == Movement_)
        {
            yOffset_ -= (iRewardTipItem.GetHeight() + ySpace);
        }
    }


    public void AddItem(pb.ItemType itemType, int nItemNum)
    {
        // A null item type or a non-positive count is skipped without using a pool index.
        if(null == itemType || nItemNum <= 0)
        {
            return;
        }

        sjRewardTipItem iRewardTipItem = GetRewardTipItem(nIndex_++);
        iRewardTipItem.gameObject.SetActive(true);
        iRewardTipItem.transform.localPosition = new Vector3(xOffset_, yOffset_, 0);
        iRewardTipItem.UpdateUI(itemType.Icon, nItemNum);


        if (UIScrollView.Movement.Horizontal == Movement_)
        {
            xOffset_ += iRewardTipItem.GetWidth() + xSpace;
        }

        else if (UIScrollView.Movement.Vertical == Movement_)
        {
            yOffset_ -= (iRewardTipItem.GetHeight() + ySpace);
        }
    }


    public void AddItemList(List<ItemData> itemList)
    {
        // Every entry gets a tip; unlike the single Add methods, this loop does not check the
        // count.
        for(int i = 0; i < itemList.Count; ++i)
        {
            ItemData iItem = itemList[i];

            sjRewardTipItem iRewardTipItem = GetRewardTipItem(nIndex_++);
            iRewardTipItem.gameObject.SetActive(true);
            iRewardTipItem.transform.localPosition = new Vector3(xOffset_, yOffset_, 0);
            iRewardTipItem.UpdateUI(iItem.GetIcon(), iItem.GetCount());

            if (UIScrollView.Movement.Horizontal == Movement_)
            {
                xOffset_ += iRewardTipItem.GetWidth() + xSpace;
            }

            else if (UIScrollView.Movement.Vertical == Movement_)
            {
                yOffset_ -= (iRewardTipItem.GetHeight() + ySpace);
            }

        }
    }


    public sjRewardTipItem GetRewardTipItem(int nIndex)
    {
        // Indexes already in the pool are reused. Callers pass nIndex_ in order, so the index is
        // at most Count and one new item is appended.
        if(nIndex < ItemList_.Count)
        {
            return ItemList_[nIndex];
        }

        sjRewardTipItem iRewardTipItem = UIGlobal.CreateNew<sjRewardTipItem>(gameObject);
        ItemList_.Add(iRewardTipItem);

        return iRewardTipItem;
    }


    public void ResetIconScale(float scale)
    {
        // Covers every pooled item, hidden ones included, so items reused later keep this scale.
        for(int i = 0; i < ItemList_.Count; ++i)
        {
            ItemList_[i].ResetIconScale(scale);
        }
    }
}
