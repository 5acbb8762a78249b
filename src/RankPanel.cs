/*
 * Runs the PvP ranking window with two tabs, primary and senior 1v1, backed by per-mode caches of
 * rank lists and of the player's own record. Lists arrive through the RankPanel.ProcUpdateRankList
 * event and are cached by UpdatePvpRankList. They are redrawn only when they match the current
 * tab. UpdateUI refreshes three things in a fixed order: tab sprites, the scroll list, then the
 * pinned self row. Rows raise RankPanel.ShowSelfItem, and this panel then toggles the pinned row
 * and resizes the list's clip region. Detail buttons open secondary windows with the current mode
 * and the player's record or rank.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RankPanel : UIPanelBehaviour
{
    private GameObject CenterAnchor_;
    private GameObject UITweenContainer_;
    private GameObject ListContainer_;
    private sjScrollView ScrollView_;

    private GameObject Btn_Back;
    private GameObject Btn_ScoreDetail;
    private GameObject Btn_RewardDetail_;           // 排名奖励细则
    // 排行榜类型
    private UIButton Btn_1v1Primary;                // 初级 1v1 排行榜
    private UIButton Btn_1v1Senior;                 // 高级 1v1 排行榜

    private UIPanel SelfContainerPanel_;            // 个人 item 范围
    private RankListItem SelfRankItem_;             // 个人 item

    /// <summary>
    /// Current tab. It is kept across OnShow calls, so reopening the window returns to the last tab
    /// clicked.
    /// </summary>
    private pb.PvpBattleMode CurRankType_ = pb.PvpBattleMode.Mode_1v1_Primary;
    /// <summary>
    /// Rank lists per mode, each replaced whole by UpdatePvpRankList; a mode with no entry reads as
    /// an empty list through GetRankList.
    /// </summary>
    private Dictionary<pb.PvpBattleMode, List<pb.PvpRankInfo>> MapRankInfo_ = new Dictionary<pb.PvpBattleMode, List<pb.PvpRankInfo>>();
    /// <summary>
    /// The player's own record per mode, set only when a received list contains the player's OID. A
    /// later list without the player leaves the old entry in place.
    /// </summary>
    private Dictionary<pb.PvpBattleMode, pb.PvpRankInfo> MapSelfRankInfo_ = new Dictionary<pb.PvpBattleMode, pb.PvpRankInfo>();

    protected override void OnAwake()
    {
        CenterAnchor_ = transform.FindChild("Center_Anchor").gameObject;
        UITweenContainer_ = CenterAnchor_.transform.FindChild("Background").gameObject;
        ListContainer_ = UITweenContainer_.transform.FindChild("ListContainer").gameObject;

        // Rows go in a single column with 5 units of vertical spacing.
        ScrollView_ = UIGlobal.CreateNew<sjScrollView>(ListContainer_);
        ScrollView_.InitVSpace(5);
        ScrollView_.InitVScrollView_ColumnNum(1);

        Btn_1v1Primary = UITweenContainer_.transform.FindChild("Btn_1v1Primary").GetComponent<UIButton>();
        Btn_1v1Senior = UITweenContainer_.transform.FindChild("Btn_1v1Senior").GetComponent<UIButton>();
        Btn_Back = UITweenContainer_.transform.FindChild("BottomBtnsGrid/Btn_Back").gameObject;
        Btn_ScoreDetail = UITweenContainer_.transform.FindChild("BottomBtnsGrid/Btn_ScoreDetail").gameObject;
        Btn_RewardDetail_ = UITweenContainer_.transform.FindChild("BottomBtnsGrid/Btn_RewardDetail").gameObject;
        SelfContainerPanel_ = UITweenContainer_.transform.FindChild("SelfContainerPanel").GetComponent<UIPanel>();
        // The pinned self panel sits one depth above the scroll view's panel, so it draws over the
        // scrolling rows.
        SelfContainerPanel_.depth = ScrollView_.GetComponent<UIPanel>().depth + 1;
        // The pinned row is attached here at runtime and is only ever filled through UpdateSelfUI.
        SelfRankItem_ = SelfContainerPanel_.transform.FindChild("RankListItem").gameObject.AddComponent<RankListItem>();
        UIEventListener.Get(Btn_1v1Primary.gameObject).onClick = OnClickBtn1v1Primary;
        UIEventListener.Get(Btn_1v1Senior.gameObject).onClick = OnClickBtn1v1Senior;
        UIEventListener.Get(Btn_Back).onClick = OnClickBtnBack;
        UIEventListener.Get(Btn_ScoreDetail).onClick = OnClickBtnScoreDetail;
        UIEventListener.Get(Btn_RewardDetail_).onClick = OnClickBtnRewardDetail;

        GuideButtonManager.Instance.AddBtn(e_GuideButtonType.ToHomeUI_RankPanel, Btn_Back);
    }

    private void OnClickBtnBack(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01");
        UIManager.OnCloseWindow<RankPanel>();
    }

    private void ClosePanel()
    {
        UIManager.OnCloseWindow<RankPanel>();
    }

    private void OnClickBtnScoreDetail(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01");
        // Reads the cached self record for the current tab; with none, a tip is shown and no
        // window opens.
        pb.PvpRankInfo selfRankInfo = GetSelfRankInfo(CurRankType_);
        if (selfRankInfo != null)
        {
            UIManager.OnShowWindow<RankDetailPanel>(UIWindowShowMode.DoNothing_SecondWindow, selfRankInfo);
        }
        else
        {
            Tips.Text("no rank data");
            GameLog.LogError("selfRankInfo is null");
        }
    }

    private void OnClickBtnRewardDetail(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01");
        pb.PvpRankInfo selfRankInfo = GetSelfRankInfo(CurRankType_);
        // Sends rank 0 when the player has no record, so no single-rank or range band in the
        // detail rows highlights.
        UIManager.OnShowWindow<RankRewardDetailPanel>(UIWindowShowMode.DoNothing_SecondWindow,
            CurRankType_, selfRankInfo != null ? selfRankInfo.CurRank : 0);
    }

    private void OnClickBtn1v1Primary(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01");
        // Every tab click re-shows the pinned row, even for the current tab; the player's row can
        // hide it again through ShowSelfItem.
        SelfRankItem_.gameObject.SetActive(true);
        // Only a real tab change rebuilds the list, and then with a full reset.
        if (CurRankType_ != pb.PvpBattleMode.Mode_1v1_Primary)
        {
            CurRankType_ = pb.PvpBattleMode.Mode_1v1_Primary;
            UpdateUI(CurRankType_, true);
        }
    }

    private void OnClickBtn1v1Senior(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01");
        SelfRankItem_.gameObject.SetActive(true);
        if (CurRankType_ != pb.PvpBattleMode.Mode_1v1_Senior)
        {
            CurRankType_ = pb.PvpBattleMode.Mode_1v1_Senior;
            UpdateUI(CurRankType_, true);
        }
    }


    protected override void OnUpdate()
    {

    }

    protected override IEnumerator OnStart()
    {
        yield break;
    }

    private void PlayUIOpentween()
    {
        UITweenContainer_.transform.localScale = new Vector3(1.0f, 0, 1);
        iTween.ScaleTo(UITweenContainer_, iTween.Hash("scale", Vector3.one,
                                                     "time", 1.0f,
                                                     "easytype", iTween.EaseType.easeInOutQuad));
    }



    /// <summary>
    /// bReset picks a full scroll view reset (tab change, OnShow) over an in-place data update
    /// (incoming network data).
    /// </summary>
    private void UpdateUI(pb.PvpBattleMode battleMode, bool bReset)
    {
        UpdateBtnStatus(battleMode);
        UpdateScrollViewList(battleMode, bReset);
        UpdateSelfRankItem(battleMode);
    }

    private void UpdateBtnStatus(pb.PvpBattleMode battleMode)
    {
        // Modes other than these two leave both tab sprites unchanged.
        switch (battleMode)
        {
            case pb.PvpBattleMode.Mode_1v1_Primary:
                Btn_1v1Primary.normalSprite = "icon_anniu_l_h";
                Btn_1v1Senior.normalSprite = "icon_anniu_l_l";
                break;
            case pb.PvpBattleMode.Mode_1v1_Senior:
                Btn_1v1Primary.normalSprite = "icon_anniu_l_l";
                Btn_1v1Senior.normalSprite = "icon_anniu_l_h";
                break;
        }
    }

    public List<pb.PvpRankInfo> GetRankList(pb.PvpBattleMode battleMode)
    {
        if (MapRankInfo_.ContainsKey(battleMode))
        {
            return MapRankInfo_[battleMode];
        }
        else
        {
            // Returns a fresh, unstored empty list rather than null, so callers can loop over the
            // result without checks.
            return new List<pb.PvpRankInfo>();
        }
    }

    private pb.PvpRankInfo GetSelfRankInfo(pb.PvpBattleMode battleMode)
    {
        if (MapSelfRankInfo_.ContainsKey(battleMode))
        {
            return MapSelfRankInfo_[battleMode];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Clear the whole view and reset it.
    /// </summary>
    private void UpdateScrollViewList(pb.PvpBattleMode rankType, bool bReset)
    {
        List<pb.PvpRankInfo> rankList = GetRankList(rankType);

        // Both branches re-add every row with the same spacing and borders. The non-reset branch
        // brackets the adds with ResetForUpdateCurListData and UpdateCurListItemData.
        if (bReset)
        {
            ScrollView_.Reset();
            ScrollView_.InitVSpace(5);
            ScrollView_.InitBorder(5, 5, 10, 10);
            ScrollView_.AdjustSize();

            for (int i = 0; i < rankList.Count; i++)
            {
                pb.PvpRankInfo rankInfo = rankList[i];
                // Arguments match the order RankListItem.UpdateUI reads: mode, record, pinned row
                // world position.
                ScrollView_.Add<RankListItem>(CurRankType_, rankInfo, SelfRankItem_.transform.position);
            }
        }
        else
        {
            ScrollView_.ResetForUpdateCurListData();
            ScrollView_.InitVSpace(5);
            ScrollView_.InitBorder(5, 5, 10, 10);
            ScrollView_.AdjustSize();

            for (int i = 0; i < rankList.Count; i++)
            {
                pb.PvpRankInfo rankInfo = rankList[i];
                ScrollView_.Add<RankListItem>(CurRankType_, rankInfo, SelfRankItem_.transform.position);
            }

            ScrollView_.UpdateCurListItemData();
        }

        
    }

    private void UpdateSelfRankItem(pb.PvpBattleMode rankType)
    {
        // Searches the list by OID instead of reading MapSelfRankInfo_, so a list without the
        // player yields null and the pinned row shows the unranked state.
        List<pb.PvpRankInfo> rankList = GetRankList(rankType);
        pb.PvpRankInfo selfRankInfo = null;
        for (int i = 0; i < rankList.Count; ++i)
        {
            if (rankList[i].OID == Player.Instance.GetOID())
            {
                selfRankInfo = rankList[i];
                break;
            }
        }

        SelfRankItem_.UpdateSelfUI(selfRankInfo);
    }

    #region life cycle
    protected override void OnBeginDestroy()
    {

    }

    protected override void OnShow(params object[] args)
    {
        // Rebuilds fully from cached data for the last selected tab.
        UpdateUI(CurRankType_, true);
    }

    /// <summary>
    /// 存储本地数据
    /// </summary>
    public void UpdatePvpRankList(pb.PvpBattleMode battleMode, List<pb.PvpRankInfo> rankList)
    {
        // Stores the incoming list itself, not a copy, so the caller's list becomes the cache.
        if (MapRankInfo_.ContainsKey(battleMode))
        {
            MapRankInfo_[battleMode].Clear();
            MapRankInfo_[battleMode] = rankList;
        }
        else
        {
            MapRankInfo_.Add(battleMode, rankList);
        }

        string selfOID = Player.Instance.GetOID();
        // Scans the whole list; if the OID appears twice, the last match wins.
        for (int i = 0; i < rankList.Count; i++)
        {
            pb.PvpRankInfo rankInfo = rankList[i];
            if (rankInfo.OID == selfOID)
            {
                if (MapSelfRankInfo_.ContainsKey(battleMode))
                {
                    MapSelfRankInfo_[battleMode] = rankInfo;
                }
                else
                {
                    MapSelfRankInfo_.Add(battleMode, rankInfo);
                }
            }
        }
    }

    private void ShowSelfItem(bool isShow)
    {
        // addtion item
        SelfRankItem_.gameObject.SetActive(isShow);
        // With the pinned row shown, the list clips to 640x655 centered at y 0. Hidden, it clips
        // to 640x746 centered 50 units lower.
        if (isShow)
            ScrollView_.GetComponent<UIPanel>().baseClipRegion = new Vector4(0, 0, 640, 655);      // 补齐第一个item 和附加item 的空隙
        else
            ScrollView_.GetComponent<UIPanel>().baseClipRegion = new Vector4(0, -50, 640, 746);    // 补齐第一个item 和附加item 的空隙
    }

    protected override void OnReShow()
    {

    }

    protected override void OnClose() {}
    protected override void OnRegEvent() 
    {
        // Each listener added here must be removed in OnUnregEvent under the same name and
        // delegate type.
        dordetec.EventDispatcher.AddEventListener<pb.PvpBattleMode, List<pb.PvpRankInfo>>("RankPanel.ProcUpdateRankList", ProcUpdateRankList);
        dordetec.EventDispatcher.AddEventListener<bool>("RankPanel.ShowSelfItem", ShowSelfItem);
    }

    protected override void OnUnregEvent() 
    {
        dordetec.EventDispatcher.RemoveEventListener<pb.PvpBattleMode, List<pb.PvpRankInfo>>("RankPanel.ProcUpdateRankList", ProcUpdateRankList);
        dordetec.EventDispatcher.RemoveEventListener<bool>("RankPanel.ShowSelfItem", ShowSelfItem);
    }

    #endregion

    #region network msg

    public void ProcUpdateRankList(pb.PvpBattleMode battleMode, List<pb.PvpRankInfo> rankList)
    {
        UpdatePvpRankList(battleMode, rankList);

        // Data for the other tab is only cached; it is drawn when that tab is next clicked.
        if (CurRankType_ != battleMode)
            return;

        // Uses the non-reset path, so incoming data updates the existing list instead of starting
        // it over.
        UpdateScrollViewList(CurRankType_, false);
        UpdateSelfRankItem(CurRankType_);
    }
    #endregion


}
