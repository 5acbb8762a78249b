/*
 * Displays the practice PvP overview: win and fail counts, twenty rune sprites tinted by each
 * stage's result, and either a start button or a status tip. OnUpdate re-checks the manager's open
 * and over state about once per second through a DateTime timer. When the
 * "PvpPracticePanel.ProcUpdateUI" event arrives with true, the panel refreshes and runs a chain of
 * iTween fades. The last callback of that chain opens PvpPracticeAccountPanel with the reward
 * record for the current win count, but only once the practice is over. The event handler is added
 * in OnRegEvent and removed in OnUnregEvent.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;


public class PvpPracticePanel : UIPanelBehaviour
{
    private GameObject CenterAnchor_;

    private UIWidget RuneContainer_;
    /// <summary>
    /// Rune sprites keyed by stage id 1 to 20; UpdateUI passes these keys to the manager to look up
    /// each stage's practice data.
    /// </summary>
    private Dictionary<int, UISprite> MapRune_ = new Dictionary<int, UISprite>();

    private GameObject Btn_Close;
    private GameObject Btn_StartPractice;

    private UILabel WinCount_;
    private UILabel FailCount_;

    private UITexture RuneContainer_Gray_;
    private UITexture RuneContainer_Normal_;
    private UITexture RuneContainer_Gaoliang_;

    private List<int> AlphaList_ = new List<int>();



    protected override void OnAwake()
    {
        CenterAnchor_ = transform.FindChild("Center_Anchor").gameObject;

        Btn_Close = CenterAnchor_.transform.FindChild("Background/Btn_Close").gameObject;
        Btn_StartPractice = CenterAnchor_.transform.FindChild("Background/Container/Btn_StartPractice").gameObject;

        StatusTip_ = CenterAnchor_.transform.FindChild("Background/Container/StatusTip").GetComponent<UILabel>();

        WinCount_ = CenterAnchor_.transform.FindChild("Background/Container/WinCount/Value").GetComponent<UILabel>();
        FailCount_ = CenterAnchor_.transform.FindChild("Background/Container/FailCount/Value").GetComponent<UILabel>();

        RuneContainer_Gray_ = CenterAnchor_.transform.FindChild("Background/Container/RuneContainer_Gray").GetComponent<UITexture>();
        RuneContainer_Normal_ = CenterAnchor_.transform.FindChild("Background/Container/RuneContainer_Normal").GetComponent<UITexture>();
        RuneContainer_Gaoliang_ = CenterAnchor_.transform.FindChild("Background/Container/RuneContainer_Gaoliang").GetComponent<UITexture>();

        // Only the gray rune texture is visible at first; the animation chain switches the normal
        // and Gaoliang textures on.
        RuneContainer_Normal_.gameObject.SetActive(false);
        RuneContainer_Gaoliang_.gameObject.SetActive(false);

        RuneContainer_ = CenterAnchor_.transform.FindChild("Background/Container/Container").GetComponent<UIWidget>();
        // Child names use a two-digit format, so i = 7 looks up "Rune07"; all twenty children must
        // exist, or the lookup throws.
        for(int i = 1; i <= 20; i++)
        {
            string pathName = string.Format("Rune{0:00}", i);
            GameObject go = RuneContainer_.transform.FindChild(pathName).gameObject;
            UISprite sprite = go.GetComponent<UISprite>();
            MapRune_.Add(i, sprite);
        }

        UIEventListener.Get(Btn_Close).onClick = OnClickBtnClose;
        UIEventListener.Get(Btn_StartPractice).onClick = OnClickBtnStartPractice;


        for(int i = 150; i <= 255; i++)
        {
            AlphaList_.Add(i);
        }

        for(int i = 255; i >= 150; i--)
        {
            AlphaList_.Add(i);
        }
    }

    /// <summary>
    /// Time of the last status check. Its default is DateTime.MinValue, so the first OnUpdate
    /// already sees more than a second elapsed and checks at once.
    /// </summary>
    private DateTime PracticeTimer_;

    public void ResetPracticeTimer()
    {
        PracticeTimer_ = DateTime.Now;
    }

    public bool IsOverPracticeTimer()
    {
        DateTime currTime = System.DateTime.Now;
        // Milliseconds since the last reset; exactly 1000 or more counts as over.
        double t = currTime.Subtract(PracticeTimer_).TotalMilliseconds;
        return (t >= 1000.0);
    }
    
    private UILabel StatusTip_;

    protected override void OnUpdate()
    {
        if(IsOverPracticeTimer())
        {
            // Resetting before the refresh makes the status check run about once per second
            // instead of every frame.
            ResetPracticeTimer();

            UpdatePracticeStatus();
        }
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
        // The show arguments are ignored; everything is rebuilt from the player's practice
        // manager.
        UpdateUI();
    }

    private void UpdatePracticeStatus()
    {
        PvpPracticeManager pvpPracticeMgr = Player.Instance.PvpPracticeMgr;
        // Over takes priority over open. Once the practice is over, the button is hidden and tip
        // 1044 is shown whatever IsOpen returns. Otherwise the button shows only while the
        // practice is open, and tip 1045 replaces it while it is closed.
        if(pvpPracticeMgr.IsOver())
        {
            Btn_StartPractice.SetActive(false);
            StatusTip_.gameObject.SetActive(true);

            StatusTip_.text = EnvVariablesMgr.Instance.GetGameString(1044);
        }
        else
        {
            if(pvpPracticeMgr.IsOpen())
            {
                Btn_StartPractice.SetActive(true);
                StatusTip_.gameObject.SetActive(false);
            }
            else
            {
                Btn_StartPractice.SetActive(false);
                StatusTip_.gameObject.SetActive(true);

                StatusTip_.text = EnvVariablesMgr.Instance.GetGameString(1045);
            }
        }
    }

    public void UpdateUI()
    {
        PvpPracticeManager pvpPracticeMgr = Player.Instance.PvpPracticeMgr;

        int winCount = pvpPracticeMgr.GetWinCount();
        int failCount = pvpPracticeMgr.GetFailCount();

        WinCount_.text = winCount.ToString();
        FailCount_.text = failCount.ToString();


        List<int> stageId_List = new List<int>(MapRune_.Keys);
        for(int i = 0; i < stageId_List.Count; i++)
        {
            int stageId = stageId_List[i];
            UISprite sprite = MapRune_[stageId];

            // A stage with data is shown white when won and red otherwise; a stage with no data is
            // hidden.
            PvpPracticeData pvpPracticeData = pvpPracticeMgr.QueryPvpPracticeData(stageId);
            if(pvpPracticeData != null)
            {
                sprite.gameObject.SetActive(true);
                if(pvpPracticeData.IsWin())
                {
                    sprite.color = new Color(1f, 1f, 1f, 1f);
                }
                else
                {
                    sprite.color = new Color(1f, 0f, 0f, 1f);
                }
            }
            else
            {
                sprite.gameObject.SetActive(false);
            }
        }

        // Ends with the status refresh, so the button and tip match the new counts without waiting
        // for the next timed check.
        UpdatePracticeStatus();
    }

    /// <summary>
    /// Handler for the "PvpPracticePanel.ProcUpdateUI" event; the flag decides whether the rune
    /// animation, and through it the result panel, follows the refresh.
    /// </summary>
    public void ProcUpdateUI(bool bPlayAni)
    {
        UpdateUI();
        if(bPlayAni)
        {
            PlayFazhengGaoliangAni();
        }
    }
    
    private void ShowAccountPanel()
    {
        // The result panel is offered only once the practice is over; before that, the animation
        // simply ends here.
        if(!Player.Instance.PvpPracticeMgr.IsOver())
        {
            return;
        }

        int winCount = Player.Instance.PvpPracticeMgr.GetWinCount();

        // The reward record is chosen by win count, and no panel opens if no record exists for
        // that count. The record is passed as the first show argument, which
        // PvpPracticeAccountPanel casts.
        var protoData = DataConfigMgr.Instance.QueryPvpActivityRewardType(winCount);
        if(protoData != null)
        {
            UIManager.OnShowWindow<PvpPracticeAccountPanel>(UIWindowShowMode.DoNothing_SecondWindow, protoData);
        }
    }

    protected override void OnReShow()
    {
    }

    protected override void OnClose()
    {
        
    }

    protected override void OnRegEvent()
    {
        dordetec.EventDispatcher.AddEventListener<bool>("PvpPracticePanel.ProcUpdateUI", ProcUpdateUI);
    }
    
    protected override void OnUnregEvent()
    {
        dordetec.EventDispatcher.RemoveEventListener<bool>("PvpPracticePanel.ProcUpdateUI", ProcUpdateUI);
    }

    private void OnClickBtnClose(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01", false);

        UIManager.OnCloseWindow<PvpPracticePanel>();
    }

    private void OnClickBtnStartPractice(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01", false);

        PvpPracticeManager pvpPracticeMgr = Player.Instance.PvpPracticeMgr;
        // A finished practice shows tip 1046 instead of sending a request. Otherwise the player's
        // status is sent as waiting for a 1v1 practice battle with their faction, and the click is
        // tracked.
        if(pvpPracticeMgr.IsOver())
        {
            Tips.Text(EnvVariablesMgr.Instance.GetGameString(1046));
            return;
        }

        Player.Instance.SendMsg_PvpBattleStatus(pb.PvpBattleStatus.WaitingForBattle, pb.PvpBattleMode.Mode_1v1_Practice, Player.Instance.GetFaction());
        Player.Instance.TrackEvent_PVP_Clicked(pb.PvpBattleMode.Mode_1v1_Practice);
    }

    #region
    /// <summary>
    /// Starts two tweens at once: the normal texture fades in over 0.4 s and then calls
    /// PlayGaoliang, while the rune container fades in over 0.8 s. iTween calls the onupdate and
    /// oncomplete methods by name on this object, so renaming them breaks the chain.
    /// </summary>
    private void PlayFazhengGaoliangAni()
    {
        RuneContainer_Normal_.gameObject.SetActive(true);

        iTween.ValueTo(gameObject, iTween.Hash(
            "from", 0,
            "to", 1,
            "time", 0.4f,
            "easetype", iTween.EaseType.easeInOutQuad,
            "onupdate", "ChangeNormalAlpha",
            "oncomplete", "PlayGaoliang"
        ));

        iTween.ValueTo(gameObject, iTween.Hash(
            "from", 0,
            "to", 1,
            "time", 0.8f,
            "easetype", iTween.EaseType.easeInOutQuad,
            "onupdate", "ChangeRunesAlpha"
        ));
    }

    /// <summary>
    /// Receives the tweened value from 0 to 1 and applies it as the alpha of a white tint.
    /// </summary>
    private void ChangeNormalAlpha(float value)
    {
        RuneContainer_Normal_.color = new Color(1f, 1f, 1f, value);
    }

    private void ChangeRunesAlpha(float value)
    {
        RuneContainer_.alpha = value;
    }

    /// <summary>
    /// Swaps the gray texture for the Gaoliang one and fades it in over 0.4 s, then chains to
    /// PlayFadeBack. The gray texture stays hidden after the chain ends.
    /// </summary>
    private void PlayGaoliang()
    {
        RuneContainer_Gray_.gameObject.SetActive(false);
        RuneContainer_Gaoliang_.gameObject.SetActive(true);

        iTween.ValueTo(gameObject, iTween.Hash(
            "from", 0,
            "to", 1,
            "time", 0.4f,
            "easetype", iTween.EaseType.easeInOutQuad,
            "onupdate", "ChangeGaoliangAlpha",
            "oncomplete", "PlayFadeBack"
        ));
    }

    private void ChangeGaoliangAlpha(float value)
    {
        RuneContainer_Gaoliang_.color = new Color(1f, 1f, 1f, value);
    }

    /// <summary>
    /// Holds the Gaoliang texture for 0.8 s, then fades it out over 0.4 s through the same update
    /// method. Traced from the start, the chain takes 0.4 + 0.4 + 0.8 + 0.4 = 2.0 seconds before
    /// its final callback.
    /// </summary>
    private void PlayFadeBack()
    {
        iTween.ValueTo(gameObject, iTween.Hash(
            "from", 1,
            "to", 0,
            "time", 0.4f,
            "delay", 0.8f,
            "easetype", iTween.EaseType.easeInOutQuad,
            "onupdate", "ChangeGaoliangAlpha",
            "oncomplete", "PlayFazhengGaoliangAniOver"
        ));
    }

    /// <summary>
    /// Hides the faded-out Gaoliang texture while the normal texture stays visible, then tries to
    /// open the result panel.
    /// </summary>
    private void PlayFazhengGaoliangAniOver()
    {
        RuneContainer_Gaoliang_.gameObject.SetActive(false);

        ShowAccountPanel();

    }
    #endregion
}
