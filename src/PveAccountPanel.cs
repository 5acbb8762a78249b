/*
 * Result screen after a PvE battle. OnShow reads the server account message and a guide flag,
 * fills in the rewards, builds two score rows, plays an opening animation and then sets which
 * buttons show. The animation chains through iTween callbacks, so its steps run in order: the
 * result word slides in and out, ShowResultDetailPanel scales the background up, and
 * PlayTitleEffect attaches the win or lose title effect. Quit closes the battle and this panel;
 * Again closes only this panel and asks BattlePanel to reset its board.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using dordetec;
using pb;

public class PveAccountPanel : UIPanelBehaviour
{
    GameObject CenterAnchor_;
    UISprite ResultWord_;
    GameObject TitleContainer_;
    GameObject TitleWin_;
    GameObject TitleLose_;
    UIGrid BtnsGrid_;
    GameObject Btn_Quit;
    GameObject Btn_Again;
    GameObject Btn_Share;
    PveBattleMode CurPveBattleMode_;
    UILabel RewardExp_;
    UILabel RewardMoney_;
    int RewardMoneyValue_;
    int RewardExpValue_;
    UIGrid ResultInfoGrid_;
    GameObject TitleEffect_;
    /// <summary>
    /// When true, the Again button is hidden.
    /// </summary>
    bool IsGuideReward_ = false;
    /// <summary>
    /// Set in PlayOpeningUIAni and read by PlayTitleEffect, which runs later as a tween callback
    /// with no arguments.
    /// </summary>
    bool Win_ = false;

    protected override void OnAwake()
    {
        CenterAnchor_ = transform.FindChild("Center_Anchor").gameObject;
        ResultWord_ = CenterAnchor_.transform.FindChild("ResultWord").GetComponent<UISprite>();

        TitleContainer_ = CenterAnchor_.transform.FindChild("Background/TitleContainer").gameObject;

        TitleWin_ = TitleContainer_.transform.FindChild("win").gameObject;

        TitleLose_ = TitleContainer_.transform.FindChild("lose").gameObject;
        Background_ = CenterAnchor_.transform.FindChild("Background").gameObject;
        BtnsGrid_ = Background_.transform.FindChild("BtnsGrid").GetComponent<UIGrid>();
        Btn_Share = BtnsGrid_.transform.FindChild("Btn_Share").gameObject;
        Btn_Quit = BtnsGrid_.transform.FindChild("Btn_Quit").gameObject;
        Btn_Again = BtnsGrid_.transform.FindChild("Btn_Again").gameObject;
        RewardExp_ = Background_.transform.FindChild("RewardContainer/RewardExp/Value").GetComponent<UILabel>();
        RewardMoney_ = Background_.transform.FindChild("RewardContainer/RewardMoney/Value").GetComponent<UILabel>();
        ResultInfoGrid_ = Background_.transform.FindChild("ResultList/Grid").GetComponent<UIGrid>();

        UIEventListener.Get(Btn_Quit).onClick = OnClickBtnQuit;
        UIEventListener.Get(Btn_Again).onClick = OnClickBtnAgain;
        UIEventListener.Get(Btn_Share).onClick = OnClickShare;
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

    void ShowGuideBattleOverUI()
    {
        Btn_Again.gameObject.SetActive(false);
        Btn_Quit.gameObject.SetActive(true);
        Btn_Quit.transform.localPosition = new Vector3(0, -323, 0);
    }

    void UpdateBtnsStatus(bool isGuideReward)
    {
        Btn_Again.gameObject.SetActive(!isGuideReward);
        // Repositioning the grid fills the gap left when Again is hidden.
        BtnsGrid_.repositionNow = true;
    }

    protected override void OnShow(params object[] args)
    {
        // Clears leftover battle effects before the result is shown.
        EventDispatcher.TriggerEvent("BattlePanel.ProcClearBattleEffect");

        pb.GS2CRequestPveAccountRet args0 = (pb.GS2CRequestPveAccountRet)args[0];
        // args must hold the account message at index 0 and a bool at index 1; any other types
        // fail the casts.
        IsGuideReward_ = (bool)args[1];

        TitleLose_.SetActive(!args0.IsWin);
        TitleWin_.SetActive(args0.IsWin);

        CurPveBattleMode_ = args0.BattleMode;

        // If the guide is waiting for the battle to end, or the mode is stage, the guide-reward
        // layout is forced whatever the caller passed, so Again is hidden in both cases.
        if (Player.Instance.GuideDataMgr.IsWaitingBattleOver_ || CurPveBattleMode_ == PveBattleMode.Mode_Stage)
        {
            IsGuideReward_ = true;
        }

        RewardExp_.text = args0.RewardExp.ToString();
        RewardMoney_.text = args0.RewardMoney.ToString();
        // The reward numbers are kept so ShowResultDetailPanel can decide on the bonus sound
        // later.
        RewardMoneyValue_ = args0.RewardMoney;
        RewardExpValue_ = args0.RewardExp;

        // Two rows, winner first. On a win, row 0 is the player and row 1 the computer; on a loss,
        // row 0 is the computer and row 1 the player.
        for (int i = 0; i < 2; i++)
        {
            if (args0.IsWin)
            {
                PvpAccountItem item =
                    UIGlobal.CreateNew<PvpAccountItem>(ResultInfoGrid_.gameObject);
                item.UpdatePveUI(args0, i != 0 ? false : true);
            }
            else
            {
                PvpAccountItem item =
                    UIGlobal.CreateNew<PvpAccountItem>(ResultInfoGrid_.gameObject);
                item.UpdatePveUI(args0, i != 0 ? true : false);
            }
        }
        ResultInfoGrid_.repositionNow = true;

        PlayOpeningUIAni(args0.IsWin);

        // Play Bgm.
        UIGlobal.PauseBGMusic();
        UIGlobal.PlayUISound(!args0.IsWin ? "SFX_Lose" : "SFX_Win");

        UpdateBtnsStatus(IsGuideReward_);
    }

    void PlayOpeningUIAni(bool isWin)
    {
        // The background stays hidden until the word animation completes, when
        // ShowResultDetailPanel shows it.
        Background_.SetActive(false);
        Win_ = isWin;
        ResultWord_.spriteName = (!isWin ? "font_lose" : "font_win");
        ResultWord_.MakePixelPerfect();    
        ResultWord_.transform.localPosition = new Vector3(-640.0f, 0.0f, 0.0f);
        ResultWord_.gameObject.SetActive(true);
        // The word starts 640 left of centre and reaches centre after a 1 s delay over 0.2 s. The
        // second tween starts at 1.8 s and moves it to 640 right; only that tween calls back.
        iTween.MoveTo(ResultWord_.gameObject, iTween.Hash(
            "position", Vector3.zero,
            "islocal", true, 
            "time", 0.2f,
            "delay", 1.0f,
            "easytype", iTween.EaseType.easeInOutQuad));
        iTween.MoveTo(ResultWord_.gameObject, iTween.Hash(
            "position", new Vector3(640.0f, 0.0f, 0.0f),
            "islocal", true, 
            "time", 0.2f,
            "delay", 1.8f,
            "easytype", iTween.EaseType.easeInOutQuad,
            "oncomplete", "ShowResultDetailPanel",
            "oncompletetarget", gameObject));
    }

    void ShowResultDetailPanel()
    {
        // Starts at zero scale so the tween grows it from nothing.
        Background_.transform.localScale = Vector3.zero;
        Background_.SetActive(true);
        iTween.ScaleTo(Background_, iTween.Hash(
            "scale", Vector3.one,
            "time", 0.3f,
            "easytype", iTween.EaseType.easeInOutQuad,
            "oncomplete", "PlayTitleEffect",
            "oncompletetarget", gameObject));
        // The bonus sound plays only if either reward is positive.
        if (RewardMoneyValue_ > 0 || RewardExpValue_ > 0)
        {
            UIGlobal.PlayUISound("SFX_GetBonus");
        }
    }

    void PlayTitleEffect()
    {
        // Any earlier effect is destroyed so repeated calls do not stack effects.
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

        // 退出背景音. 
        UIGlobal.PlayUISound("Goal_Oriented_060_sec_mp3", true);

        // When the guide is waiting to confirm the battle end, the flag is cleared before the
        // guide mask is told to close, so this happens only once.
        if (Player.Instance.GuideDataMgr.IsWaitingEnsureGuideBattleOver_)
        {
            Player.Instance.GuideDataMgr.IsWaitingEnsureGuideBattleOver_ = false;
            EventDispatcher.TriggerEvent("GuideMask.GuideCloseUI");
        }

        // BattlePanel closes before this panel, so the battle view ends along with the result.
        UIManager.OnCloseWindow<BattlePanel>();

        UIManager.OnCloseWindow<PveAccountPanel>();
    }

    void OnClickBtnAgain(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01");

        UIManager.OnCloseWindow<PveAccountPanel>();

        // Both listed modes fire the same reset with false; any other mode only closes this panel.
        switch (CurPveBattleMode_)
        {
            case PveBattleMode.Mode_SimulatedConfrontation:
                {
                    EventDispatcher.TriggerEvent<bool>("BattlePanel.ResetForNextBoard", false);
                    break;
                }
            case PveBattleMode.Mode_Stage:
                {
                    EventDispatcher.TriggerEvent<bool>("BattlePanel.ResetForNextBoard", false);
                    break;
                }
        }
    }

    void OnClickShare(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01");
        UIManager.OnShowWindow<SharePanel>(UIWindowShowMode.DoNothing_SecondWindow);
    }
}
