/*
 * Shows the login-screen announcements in a scroll view and reports to the login panel when the
 * player closes it. UpdateUI takes the available login announcements from the player's
 * announcement manager, sorts them, destroys items from an earlier call and lays new items out top
 * to bottom in a coroutine. The close button only triggers an event; hiding the window is left to
 * whoever handles it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using dordetec;

public class AnnouncementLogin : MonoBehaviour
{
    #region ui var

    private GameObject Btn_Close = null;

    private GameObject ScrollView_ = null;
    private UIPanel    ScrocllViewPanel_ = null;

    private List<AnnouncementItem> AnnouncementItemList_ = new List<AnnouncementItem>();

    #endregion

    #region life cycle

    // Use this for initialization
    void Awake()
    {
        // Child paths are fixed; a missing child makes Awake throw when its transform is read.
        Transform anchor = transform.FindChild("Center_Anchor");
        Btn_Close = anchor.transform.FindChild("Btn_Ok").gameObject;

        ScrollView_ = anchor.transform.FindChild("Background/Container/ScrollView").gameObject;
        ScrocllViewPanel_ = ScrollView_.GetComponent<UIPanel>();

        UIEventListener.Get(Btn_Close).onClick = OnClickBtnClose;
    }

    #endregion

    #region private

    private void ClearObject()
    {
        for (int i = 0; i < AnnouncementItemList_.Count; ++i)
        {
            AnnouncementItem item = AnnouncementItemList_[i];
            // DestroyImmediate removes old items at once, so the new layout never overlaps them.
            DestroyImmediate(item.gameObject);
        }
        AnnouncementItemList_.Clear();
    }

    private IEnumerator UpdateUI(List<AnnouncementData> dataList)
    {
        float xOffset = 0.0f;
        // The first item sits 10 units below the panel's top edge; a 400-high panel starts at
        // y=190, and a 60-high first item puts the second at y=130.
        float yOffset = ScrocllViewPanel_.height / 2.0f - 10.0f;
        int nIndex = 0;
        while (nIndex < dataList.Count)
        {
            AnnouncementItem announceItem = UIGlobal.CreateNew<AnnouncementItem>(ScrollView_);
            // Each item's content is filled by its own coroutine, which is waited on before
            // GetHeight is read, so the spacing uses the item's final height.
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

    #endregion

    #region event Handler

    private void OnClickBtnClose(GameObject go)
    {
        EventDispatcher.TriggerEvent("LoginPanel.ProcAfterCloseAnnouncementUI");
    }

    #endregion

    #region public

    public void UpdateUI()
    {
        List<AnnouncementData> dataList = Player.Instance.AnnouncementDataMgr.GetAvailbleLoginAnnouncementDataList();
        // The returned list is sorted in place before any item is built.
        dataList.Sort(new AnnouncementDataComparer());

        ClearObject();

        StartCoroutine(UpdateUI(dataList));
    }

    #endregion


}
