/*
 * Lists PVE stages and lets the player start an unlocked one. PveStagePanel takes a battle mode
 * from args[0] on show, then adds one PveStageListItem per stage from PveStageDataManager in the
 * manager's order. Each item receives the stage data and that mode as its two arguments. Each item
 * derives a state from whether the stage was passed or can be passed, styles itself from that
 * state, and opens BattlePanel only when the state is not NotPassed. The
 * "PveStagePanel.ProcUpdateUI" event refreshes the list without a full reset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using pb;
using dordetec;

public class PveStageListItem : sjScrollViewListItem
{
    UILabel Name_;
    PveStageData Data_;
    pb.PveBattleMode CurPveBattleMode_;

    /// <summary>
    /// Recomputed on every UpdateUI and read by OnClickBtnChallenge.
    /// </summary>
    e_PveStageStatus CurPveStageState_ = e_PveStageStatus.NotPassed;

    UISprite StageNo_;

    GameObject RewardContainer_;
    sjRewardTipItemGroup RewardTipGroup_;

    UISprite Pic_;

    UIButton Button_;

    GameObject PassedTip_;

    // Use this for initialization
    void Awake()
    {
        Name_ = transform.FindChild("InfoContainer/Name").GetComponent<UILabel>();
        StageNo_ = transform.FindChild("StageNo/Value").GetComponent<UISprite>();
        RewardContainer_ = transform.FindChild("InfoContainer/RewardContainer").gameObject;
        RewardTipGroup_ = RewardContainer_.AddComponent<sjRewardTipItemGroup>();
        Pic_ = transform.FindChild("InfoContainer/PicFrame/Pic").GetComponent<UISprite>();
        PassedTip_ = transform.FindChild("PassedTip").gameObject;
        // Starts hidden; UpdateUI shows it only for passed stages.
        PassedTip_.SetActive(false);
        Button_ = gameObject.GetComponent<UIButton>();
        UIEventListener.Get(gameObject).onClick = OnClickBtnChallenge;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// args[0] is the PveStageData and args[1] the battle mode, unboxed as int and then cast;
    /// PveStagePanel passes them in that order.
    /// </summary>
    public override void UpdateUI(params object[] args)
    {
        Data_ = (PveStageData)args[0];
        CurPveBattleMode_ = (pb.PveBattleMode)((int)args[1]);

        Name_.text = Data_.GetDesc();
        // The stage number is a sprite named from the ID, for example ID 3 gives "font_guanka3".
        StageNo_.spriteName = "font_guanka" + Data_.GetID().ToString();
        StageNo_.MakePixelPerfect();
        RewardTipGroup_.Reset();
        RewardTipGroup_.AddMoney(Data_.GetRewardMoney());
        RewardTipGroup_.AddExp(Data_.GetRewardExp());
        Pic_.spriteName = Data_.GetPic();

        // Passed takes priority over CanPass; IsCanPass is asked only for stages not yet passed.
        if (Data_.HasPassed())
        {
            CurPveStageState_ = e_PveStageStatus.Passed;
        }
        else
        {
            CurPveStageState_ = e_PveStageStatus.NotPassed;

            if (PveStageDataManager.Instance.IsCanPass(Data_))
            {
                CurPveStageState_ = e_PveStageStatus.CanPass;
            }
        }


        switch (CurPveStageState_)
        {
            case e_PveStageStatus.Passed:
                {
                    PassedTip_.SetActive(true);
					UIGlobal.SetSpriteColor(gameObject, new UnityEngine.Color(1f, 1f, 1f, 1f));
                }
                break;
            case e_PveStageStatus.CanPass:
                {
                    PassedTip_.SetActive(false);
					UIGlobal.SetSpriteColor(gameObject, new UnityEngine.Color(1f, 1f, 1f, 1f));

                    // Only a stage that can be played but is not yet passed registers itself with
                    // the guide manager.
                    GuideButtonManager.Instance.AddBtn(e_GuideButtonType.PveStagePanel_StageItem, gameObject);
                }
                break;
            case e_PveStageStatus.NotPassed:
                {
                    PassedTip_.SetActive(false);

                    // Locked stages turn the UIButton component off and tint the item black.
                    Button_.enabled = false;
                    UIGlobal.SetSpriteColor(gameObject, new UnityEngine.Color(0f, 0f, 0f, 1f));
                }
                break;
        }
    }

    void OnClickBtnChallenge(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01", false);

        // Clicks in the NotPassed state play the sound and do nothing else.
        if (CurPveStageState_ == e_PveStageStatus.CanPass 
            || CurPveStageState_ == e_PveStageStatus.Passed)
        {
			UIManager.OnShowWindow<BattlePanel>(UIWindowShowMode.DoNothing_SecondWindow, e_GameMode.Pve, CurPveBattleMode_, Data_);
            // Tracking reports Mode_Stage and no difficulty, whatever mode the panel was opened
            // with.
            Player.Instance.TrackEvent_PVE_Clicked(pb.PveBattleMode.Mode_Stage, Data_.GetID(), e_Difficulty.None);
        }
    }
}

// 关卡挑战界面
public class PveStagePanel : UIPanelBehaviour
{
    GameObject CenterAnchor_;
    GameObject Btn_Close;
    GameObject ListContainer_;
    sjScrollView ScorllView_;

    pb.PveBattleMode CurPveBattleMode_;

    protected override void OnAwake()
    {
        CenterAnchor_ = transform.FindChild("Center_Anchor").gameObject;

        ListContainer_ = CenterAnchor_.transform.FindChild("Background/ListContainer").gameObject;
        ScorllView_ = UIGlobal.CreateNew<sjScrollView>(ListContainer_);
        ScorllView_.InitVSpace(10);

        Btn_Close = CenterAnchor_.transform.FindChild("Background/Btn_Close").gameObject;
        UIEventListener.Get(Btn_Close).onClick = OnClickBtnClose;

        GuideButtonManager.Instance.AddBtn(e_GuideButtonType.ToHomeUI_PveStagePanel, Btn_Close);
    }

    protected override void OnUpdate()
    {

    }

    protected override IEnumerator OnStart()
    {
        yield break;
    }

    protected override void OnBeginDestroy()
    {

    }

    protected override void OnShow(params object[] args)
    {
        // The mode arrives boxed in args[0] and is unboxed as int before the cast, so the caller
        // must pass an int or an enum whose underlying type is int.
        CurPveBattleMode_ = (pb.PveBattleMode)((int)args[0]);

        UpdateScorllView(true);
    }

    /// <summary>
    /// With bReset true (on show) the view is cleared first. With false (from the refresh event)
    /// the same Add loop is wrapped in ResetForUpdateCurListData and UpdateCurListItemData.
    /// </summary>
    void UpdateScorllView(bool bReset)
    {
        List<PveStageData> stageDataList = PveStageDataManager.Instance.GetDataList();

        if (bReset)
        {
            ScorllView_.Reset();
            for (int i = 0; i < stageDataList.Count; i++)
            {
                PveStageData data = stageDataList[i];
                ScorllView_.Add<PveStageListItem>(data, CurPveBattleMode_, null, null, null);
            }
        }
        else
        {
            ScorllView_.ResetForUpdateCurListData();
            for (int i = 0; i < stageDataList.Count; i++)
            {
                PveStageData data = stageDataList[i];
                ScorllView_.Add<PveStageListItem>(data, CurPveBattleMode_, null, null, null);
            }
            ScorllView_.UpdateCurListItemData();
        }
    }

    void ProcUpdateUI()
    {
        UpdateScorllView(false);
    }

    protected override void OnReShow()
    {

    }

    protected override void OnClose()
    {

    }

    protected override void OnRegEvent()
    {
        dordetec.EventDispatcher.AddEventListener(
                "PveStagePanel.ProcUpdateUI",
                ProcUpdateUI);
    }

    protected override void OnUnregEvent()
    {
        dordetec.EventDispatcher.RemoveEventListener(
                "PveStagePanel.ProcUpdateUI",
                ProcUpdateUI);
    }

    void OnClickBtnClose(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01", false);

        UIManager.OnCloseWindow<PveStagePanel>();
    }
}
