/*
 * Pop-up listing the rank reward bands for one PvP mode, with a countdown redrawn every frame.
 * OnShow takes the mode and the player's rank from RankPanel. It sets the title by mode and adds
 * one RankRewardRuleDetailItem for each configured reward band of that mode.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using pb;

public class RankRewardDetailPanel : UIPanelBehaviour
{
    private GameObject CenterAnchor_;
    private UILabel Title_;
    private UILabel Time_;
    private GameObject RewardContainer_;
    private sjScrollView ScrollView_;
    private GameObject BtnClose_;

    pb.PvpBattleMode CurPvpBattleMode_;
    /// <summary>
    /// Player's rank, passed on to each row to pick its highlight; 0 when RankPanel had no record.
    /// </summary>
    int SelfRank_; 
    protected override void OnAwake()
    {
        CenterAnchor_ = transform.FindChild("Center_Anchor").gameObject;
        Title_ = CenterAnchor_.transform.FindChild("Background/Title").GetComponent<UILabel>();
        Time_ = CenterAnchor_.transform.FindChild("Background/Time/Value").GetComponent<UILabel>();
        RewardContainer_ = CenterAnchor_.transform.FindChild("Background/Container").gameObject;
        ScrollView_ = UIGlobal.CreateNew<sjScrollView>(RewardContainer_);
        BtnClose_ = CenterAnchor_.transform.FindChild("Background/BtnClose").gameObject;
        UIEventListener.Get(BtnClose_).onClick = OnClickClose;


    }

    private void OnClickClose(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01");
        UIManager.OnCloseWindow<RankRewardDetailPanel>();
    }

    protected override void OnUpdate()
    {
        long curTick = GameLogic.Instance.GetTodayCurTick();

        // Counts down from today's seconds to the next 03:00 reset, so 23:59:59 gives 3:00:01 and
        // 10:00:00 shows 17 hours 0 minutes 0.
        long secLeft = (27 * 3600 - curTick % 86400) % 86400;
        // Splits the remaining seconds into hours, minutes and seconds for game string 1043's
        // format placeholders.
        long hourLeft = secLeft / 3600;
        long minuteLeft = secLeft % 3600 / 60;
        long secondLeft = secLeft % 60;

        Time_.text = string.Format(EnvVariablesMgr.Instance.GetGameString(1043),
            hourLeft, minuteLeft, secondLeft);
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
        // Arguments are mode then rank, as sent by RankPanel.OnClickBtnRewardDetail; the rank must
        // arrive as a boxed int for the cast.
        CurPvpBattleMode_ = (pb.PvpBattleMode)args[0];
        SelfRank_ = (int)args[1];
        UpdateUI();
    }

    private void UpdateUI()
    {
        // The primary mode gets one title string; every other mode gets the other.
        Title_.text = CurPvpBattleMode_ == pb.PvpBattleMode.Mode_1v1_Primary ?  EnvVariablesMgr.Instance.GetGameString(1100) : EnvVariablesMgr.Instance.GetGameString(1101);
        List<pb.PvpRankRewardType> rankRewardList = DataConfigMgr.Instance.QueryPvpRankRewardTypeList();
        for (int i = 0; i < rankRewardList.Count; ++i)
        {
            // Config rows store the mode as an int, so the enum is cast to compare; matching rows
            // keep their config order.
            if ((int)CurPvpBattleMode_ == rankRewardList[i].PvpBattleMode)
            {
                ScrollView_.Add<RankRewardRuleDetailItem>(rankRewardList[i], SelfRank_);
            }
        }
    }

    protected override void OnReShow()
    {

    }

    protected override void OnClose() { }
    protected override void OnRegEvent() { }
    protected override void OnUnregEvent() { }
}
