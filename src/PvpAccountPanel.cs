using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using dordetec;
using pb;

/// <summary>
/// PvP result window, laid out like PveAccountPanel: the player's own result word and title, the
/// rewards, and one PvpAccountItem row per player with the winner first. PvP offers Quit and
/// Share; a new match goes through matchmaking again, so there is no replay.
/// </summary>
public class PvpAccountPanel : UIPanelBehaviour
{
    GameObject CenterAnchor_;
    UISprite ResultWord_;
    GameObject TitleWin_;
    GameObject TitleLose_;
    GameObject Btn_Quit;
    GameObject Btn_Share;
    UILabel RewardExp_;
    UILabel RewardMoney_;
    UIGrid ResultInfoGrid_;
    GameObject TitleEffect_;
    PvpBattleMode CurPvpBattleMode_;
    bool Win_ = false;
    bool HasReward_ = false;

    protected override void OnAwake()
    {
        CenterAnchor_ = transform.FindChild("Center_Anchor").gameObject;
        ResultWord_ = CenterAnchor_.transform.FindChild("ResultWord").GetComponent<UISprite>();
        Background_ = CenterAnchor_.transform.FindChild("Background").gameObject;
        TitleWin_ = Background_.transform.FindChild("TitleContainer/win").gameObject;
        TitleLose_ = Background_.transform.FindChild("TitleContainer/lose").gameObject;
        Btn_Quit = Background_.transform.FindChild("BtnsGrid/Btn_Quit").gameObject;
        Btn_Share = Background_.transform.FindChild("BtnsGrid/Btn_Share").gameObject;
        RewardExp_ = Background_.transform.FindChild("RewardContainer/RewardExp/Value").GetComponent<UILabel>();
        RewardMoney_ = Background_.transform.FindChild("RewardContainer/RewardMoney/Value").GetComponent<UILabel>();
        ResultInfoGrid_ = Background_.transform.FindChild("ResultList/Grid").GetComponent<UIGrid>();

        UIEventListener.Get(Btn_Quit).onClick = OnClickBtnQuit;
        UIEventListener.Get(Btn_Share).onClick = OnClickShare;

        GuideButtonManager.Instance.AddBtn(e_GuideButtonType.PvpAccountPanel_Quit, Btn_Quit);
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
        GS2CNotifyPvpAccount msg = (GS2CNotifyPvpAccount)args[0];
        CurPvpBattleMode_ = msg.BattleMode;

        Win_ = false;
        for (int i = 0; i < msg.AccountList.Count; ++i)
        {
            if (msg.AccountList[i].OID == Player.Instance.GetOID())
            {
                Win_ = msg.AccountList[i].IsWin;
            }
        }
        TitleWin_.SetActive(Win_);
        TitleLose_.SetActive(!Win_);

        RewardExp_.text = msg.RewardExp.ToString();
        RewardMoney_.text = msg.RewardMoney.ToString();
        HasReward_ = msg.RewardMoney > 0 || msg.RewardExp > 0;

        // Winners are added in a first pass and the others in a second, so the winner heads the list.
        for (int pass = 0; pass < 2; ++pass)
        {
            for (int i = 0; i < msg.AccountList.Count; ++i)
            {
                AccountDetailInfo info = msg.AccountList[i];
                if (info.IsWin != (pass == 0))
                {
                    continue;
                }
                PvpAccountItem item = UIGlobal.CreateNew<PvpAccountItem>(ResultInfoGrid_.gameObject);
                item.UpdateUI(info);
                // A score above the player's previous best is a new record.
                if (info.HighestScore > info.OrigHighestScore)
                {
                    item.ShowHighScoreEffect();
                }
            }
        }
        ResultInfoGrid_.repositionNow = true;

        PlayOpeningUIAni();

        UIGlobal.PauseBGMusic();
        UIGlobal.PlayUISound(!Win_ ? "SFX_Lose" : "SFX_Win");
    }

    /// <summary>
    /// The same opening as PveAccountPanel: the word slides in, holds and leaves, then the details
    /// grow in and the title effect plays.
    /// </summary>
    void PlayOpeningUIAni()
    {
        Background_.SetActive(false);
        ResultWord_.spriteName = (!Win_ ? "font_lose" : "font_win");
        ResultWord_.MakePixelPerfect();
        ResultWord_.transform.localPosition = new Vector3(-640.0f, 0.0f, 0.0f);
        ResultWord_.gameObject.SetActive(true);
        iTween.MoveTo(ResultWord_.gameObject, iTween.Hash(
            "position", Vector3.zero,
            "islocal", true,
            "time", 0.2f,
            "delay", 1.0f,
            "easetype", iTween.EaseType.easeInOutQuad));
        iTween.MoveTo(ResultWord_.gameObject, iTween.Hash(
            "position", new Vector3(640.0f, 0.0f, 0.0f),
            "islocal", true,
            "time", 0.2f,
            "delay", 1.8f,
            "easetype", iTween.EaseType.easeInOutQuad,
            "oncomplete", "ShowResultDetailPanel",
            "oncompletetarget", gameObject));
    }

    void ShowResultDetailPanel()
    {
        Background_.transform.localScale = Vector3.zero;
        Background_.SetActive(true);
        iTween.ScaleTo(Background_, iTween.Hash(
            "scale", Vector3.one,
            "time", 0.3f,
            "easetype", iTween.EaseType.easeInOutQuad,
            "oncomplete", "PlayTitleEffect",
            "oncompletetarget", gameObject));
        if (HasReward_)
        {
            UIGlobal.PlayUISound("SFX_GetBonus");
        }
    }

    void PlayTitleEffect()
    {
        if (TitleEffect_ != null)
        {
            GameObject.DestroyImmediate(TitleEffect_);
        }
        TitleEffect_ = UIGlobal.AddUIEffect(Win_ ? TitleWin_ : TitleLose_, Win_ ? "SE_Win" : "SE_Lose");
    }

    protected override void OnReShow()
    {
    }

    protected override void OnClose()
    {
    }

    protected override void OnRegEvent()
    {
    }

    protected override void OnUnregEvent()
    {
    }

    void OnClickBtnQuit(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01");
        UIGlobal.PlayUISound("Goal_Oriented_060_sec_mp3", true);

        UIManager.OnCloseWindow<BattlePanel>();
        UIManager.OnCloseWindow<PvpAccountPanel>();

        // Back on the practice panel, the finished match lights its rune; after the last match
        // that animation opens the practice reward.
        if (CurPvpBattleMode_ == PvpBattleMode.Mode_1v1_Practice)
        {
            EventDispatcher.TriggerEvent<bool>("PvpPracticePanel.ProcUpdateUI", true);
        }
    }

    void OnClickShare(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01");
        UIManager.OnShowWindow<SharePanel>(UIWindowShowMode.DoNothing_SecondWindow);
    }
}
