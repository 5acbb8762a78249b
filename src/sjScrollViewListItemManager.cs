/*
 * Keeps the ordered list of on-screen items a scroll view recycles, with insertion at either end
 * so items can be rotated front to back as content scrolls; first, last and indexed lookups return
 * null instead of throwing when the list is empty or an index runs past the end.
 */
using UnityEngine;
using System.Collections.Generic;

public class sjScrollViewListItemManager
{
    private List<sjScrollViewListItem> ItemList_ = new List<sjScrollViewListItem>();

    public sjScrollViewListItemManager()
    {
    }

    public void Add(sjScrollViewListItem listItem)
    {
        ItemList_.Add(listItem);
    }

    public void Remove(sjScrollViewListItem listItem)
    {
        ItemList_.Remove(listItem);
    }

    public void InsertAtBegin(sjScrollViewListItem listItem)
    {
        ItemList_.Insert(0, listItem);
    }

    public void InsertAtEnd(sjScrollViewListItem listItem)
    {
        ItemList_.Insert(ItemList_.Count, listItem);
    }

    public sjScrollViewListItem GetFirst()
    {
        if (ItemList_.Count <= 0)
            return null;

        return ItemList_[0];
    }

    public sjScrollViewListItem GetLast()
    {
        if (ItemList_.Count <= 0)
            return null;

        return ItemList_[ItemList_.Count - 1];
    }

    public int GetCount()
    {
        return ItemList_.Count;
    }

    public sjScrollViewListItem Query(int nIndex)
    {
        // With three items, index 3 returns null.
        if(ItemList_.Count - 1 >= nIndex)
        {
            return ItemList_[nIndex];
        }
        return null;
    }

    public void ResetScrollViewObjStatus(bool bActive)
    {
        for (int i = 0; i < ItemList_.Count; ++i)
        {
            // Null slots are skipped so the remaining items are still shown or hidden.
            if (ItemList_[i] != null)
            {
                ItemList_[i].gameObject.SetActive(bActive);
            }
        }
    }

    /// <summary>
    /// Returns the manager's own list, so changes the caller makes alter the order seen here.
    /// </summary>
    public List<sjScrollViewListItem> GetItemList()
    {
        return ItemList_;
    }

    public void PrintListIndex()
    {
        for (int i = 0; i < ItemList_.Count;++i )
        {
            sjScrollViewListItem item = ItemList_[i];
            GameLog.Log("第["+i+"]个列表项的数据索引["+item.GetCurListItemDataIndex()+"]");
        }
    }

}
