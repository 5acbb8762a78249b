/*
 * Shows a caller-supplied list of announcements as a window managed by UIManager. OnShow sorts the
 * list, destroys items from any earlier showing and starts a coroutine that creates one item per
 * entry, stacking them downward from near the top of the scroll view. The close button asks
 * UIManager to close this window, and GetCloseBtn lets other code reach that button.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AnnouncementPanel : UIPanelBehaviour
{
    private GameObject CenterAnchor_ = null;
    private GameObject Btn_Close = null;

    private GameObject ScrollView_ = null;
    private UIPanel    ScrocllViewPanel_ = null;

    private List<AnnouncementItem> AnnouncementItemList_ = new List<AnnouncementItem>();

    override protected void OnAwake()
    {
        CenterAnchor_ = transform.FindChild("Center_Anchor").gameObject;
        Btn_Close = CenterAnchor_.transform.FindChild("Btn_Ok").gameObject;

        ScrollView_ = CenterAnchor_.transform.FindChild("Background/Container/ScrollView").gameObject;
        ScrocllViewPanel_ = ScrollView_.GetComponent<UIPanel>();

        UIEventListener.Get(Btn_Close).onClick = OnClickBtnClose;
    }

    override protected void OnUpdate()
    {

    }

    override protected IEnumerator OnStart()
    {
        yield break;
    }

    override protected void OnBeginDestroy()
    {

    }

    /// <summary>
    /// Each showing rebuilds the list from its first argument, which must be a
    /// List&lt;AnnouncementData&gt;; a missing argument or one of another type throws before
    /// anything is cleared.
    /// </summary>
    override protected void OnShow(params object[] args)
    {
        // 从服务器的最新信息获得的dataList.
        List<AnnouncementData> dataList = (List<AnnouncementData>)args[0];
        // Sorting happens in place, so the caller's list order changes too.
        dataList.Sort(new AnnouncementDataComparer());

        ClearObject();

        StartCoroutine(UpdateUI(dataList));
    }

    private void ClearObject()
    {
        for (int i = 0; i < AnnouncementItemList_.Count; ++i)
        {
            AnnouncementItem item = AnnouncementItemList_[i];
            // Old items are destroyed at once so a reshow starts from an empty scroll view.
            DestroyImmediate(item.gameObject);
        }
        AnnouncementItemList_.Clear();
    }

    private IEnumerator UpdateUI(List<AnnouncementData> dataList)
    {
        float xOffset = 0.0f;
        // Start 10 units below half the panel height, then step down by each item's height, so a
        // 400-high panel with 60-high items places them at y=190, 130, 70.
        float yOffset = ScrocllViewPanel_.height / 2.0f - 10.0f;
        int nIndex = 0;
        while (nIndex < dataList.Count)
        {
            AnnouncementItem announceItem = UIGlobal.CreateNew<AnnouncementItem>(ScrollView_);
            // The content coroutine is waited on before GetHeight is read, so the offset uses the
            // item's final height.
            yield return StartCoroutine(announceItem.UpdateUI(dataList[nIndex]));
            AnnouncementItemList_.Add(announceItem);

            //  位置.
            announceItem.transform.localPosition = new Vector3(xOffset, yOffset, 0.0f);

            // y坐标递减.
            yOffset = yOffset - announceItem.GetHeight();
            ++nIndex;
        }

        yield break;
    }

    override protected void OnReShow()
    {
    }

    override protected void OnClose()
    {

    }

    override protected void OnRegEvent()
    {

    }

    override protected void OnUnregEvent()
    {

    }

    #region ui event handle

    private void OnClickBtnClose(GameObject go)
    {
        UIManager.OnCloseWindow<AnnouncementPanel>();
    }

    #endregion

    #region methods

    /// <summary>
    /// Returns null if called before OnAwake has run.
    /// </summary>
    public GameObject GetCloseBtn()
    {
        return Btn_Close;
    }

    #endregion
}
