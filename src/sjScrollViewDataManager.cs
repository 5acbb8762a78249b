/*
 * Keeps the ordered entries behind the scroll view; positions in the list are the data indices
 * stored on items, and Query returns null outside the list.
 */
using System.Collections.Generic;

public class sjScrollViewDataManager
{
    public sjScrollViewDataManager()
    {}


    /// <summary>
    /// Refills the object already at slot CurCount_ when there is one, otherwise appends a new one.
    /// </summary>
    public sjScrollViewData Add(object param1, object param2, object param3, object param4, object param5)
    {
        sjScrollViewData data = Query(CurCount_);
        if (data == null)
        {
            data = new sjScrollViewData(param1, param2, param3, param4, param5);
            DataList_.Add(data);
        }
        else
        {
            data.Reset(param1, param2, param3, param4, param5);
        }
        CurCount_++;

        return data;
    }

    public sjScrollViewData Query(int nIndex)
    {
        if(nIndex >= 0 && nIndex < DataList_.Count)
        {
            return DataList_[nIndex];
        }
        return null;
    }

    public void Reset()
    {
        DataList_.Clear();
    }

    public int GetCount()
    {
        return DataList_.Count;
    }

    public void RemoveAt(int index)
    {
        DataList_.RemoveAt(index);
    }

    /// <summary>
    /// Counts Add calls and never decreases, so after Reset or RemoveAt the slot lies beyond the
    /// list and Add appends.
    /// </summary>
    private int CurCount_ = 0;

    List<sjScrollViewData> DataList_ = new List<sjScrollViewData>();
}
