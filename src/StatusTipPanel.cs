/*
 * Shows one modal status tip chosen by the type passed to OnShow: matchmaking, re-login, waiting
 * for an offline rival, login timeout, not enough money or being kicked off. OnShow sets the
 * title, text and bottom button from args, and resets a start timer. OnUpdate then does three
 * things each frame. It gives up matching or waiting once 32 seconds pass. It spins an indicator.
 * It rebuilds the text whenever GameLogic's countdown changes, and takes the same exit when that
 * countdown reaches zero. The bottom button cancels, closes or re-logs in according to the current
 * type, and also ends any active guide step.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using dordetec;
using pb;

public class StatusTipPanel : UIPanelBehaviour
{
    // 锚点
    private GameObject CenterAnchor_ = null;

    private GameObject Btn_Bottom = null;
    private UILabel Btn_BottomText = null;
    /// <summary>
    /// Time of the last indicator turn; compared with the current time to pace the spin.
    /// </summary>
    private DateTime RotateTimer_;
    /// <summary>
    /// Time the tip was shown; reset in OnAwake, OnStart and OnShow, so the 32-second limit counts
    /// from the latest show.
    /// </summary>
    private DateTime StartTimer_;
    private UILabel Tip_ = null;
    private UILabel Title_ = null;

    private pb.PvpBattleMode CurPvpBattleMode_;
    private e_StatusTipType CurStatusTipType_;
    private string KickoffReason_;
    private GameObject Ani_ = null;
    private GameObject RotateAni_ = null;
    /// <summary>
    /// Last countdown value seen; OnUpdate acts only when GameLogic's value differs from it.
    /// </summary>
    private int nRemainSecs_ = 0;

	//------------------------------------------------------------
	protected override void OnAwake()
	{
        CenterAnchor_ = transform.FindChild("Center_Anchor").gameObject;
        Btn_Bottom = CenterAnchor_.transform.FindChild("Background/Btn_Bottom").gameObject;
        Btn_BottomText = Btn_Bottom.transform.FindChild("Text").GetComponent<UILabel>();
        Tip_ = CenterAnchor_.transform.FindChild("Background/Tip").GetComponent<UILabel>();
        Ani_ = CenterAnchor_.transform.FindChild("Background/Ani").gameObject;
        RotateAni_ = CenterAnchor_.transform.FindChild("Background/Ani/Rotate").gameObject;
        Title_ = CenterAnchor_.transform.FindChild("Background/Title").GetComponent<UILabel>();

        UIEventListener.Get(Btn_Bottom).onClick = OnClickBtnBottom;

        // 引导模块
        GuideButtonManager.Instance.AddBtn(e_GuideButtonType.ToHomeUI_StatusTipPanel, Btn_Bottom);

        // Also set here so IsOverStartTimer has a start time before OnShow runs.
        ResetStartTimer();
    }
    void ResetRotateTimer()
    {
        RotateTimer_ = System.DateTime.Now;
    }
    bool IsOverRotateTimer()
    {
        System.DateTime endTime = System.DateTime.Now;
        double mseconds = endTime.Subtract(RotateTimer_).TotalMilliseconds;
        // Two milliseconds is below a frame's length, so in practice the indicator turns once per
        // frame.
        return mseconds >= 2;
    }
    void ResetStartTimer()
    {
        StartTimer_ = System.DateTime.Now;
    }

    bool IsOverStartTimer()
    {
        System.DateTime endTime = System.DateTime.Now;
        double seconds = endTime.Subtract(StartTimer_).TotalSeconds;
        // Limit used by OnUpdate for the MatchPlayer and RivalOffline types; for other types it
        // has no effect.
        return seconds >= 32;
    }
    protected override void OnUpdate()
    {
        // Once past 32 seconds this check stays true each frame until the window closes; types
        // other than the two cases below ignore it.
        if (IsOverStartTimer())
        {
            switch (CurStatusTipType_)
            {
                case e_StatusTipType.MatchPlayer:
                    {
                        // Tells the server the player has left the PvP room before closing, and
                        // shows an extra message box only for the 1v1 practice mode.
                        Player.Instance.SendMsg_PvpBattleStatus(pb.PvpBattleStatus.NotInPvpRoom, CurPvpBattleMode_, e_Faction.None);
                        if (CurPvpBattleMode_ == PvpBattleMode.Mode_1v1_Practice)
                        {
                            Tips.MsgBox(EnvVariablesMgr.Instance.GetGameString(1121), null, EnvVariablesMgr.Instance.GetGameString(1066));
                        }

                        UIManager.OnCloseWindow<StatusTipPanel>();
                    }
                    break;
                case e_StatusTipType.RivalOffline:
                    {
                        Player.Instance.SendMsg_PvpBattleStatus(pb.PvpBattleStatus.NotInPvpRoom, CurPvpBattleMode_, e_Faction.None);

                        // A rival who has not returned ends the battle, so the battle window
                        // closes along with this tip.
                        UIManager.OnCloseWindow<BattlePanel>();
                        UIManager.OnCloseWindow<StatusTipPanel>();
                    }
                    break;
                default:
                    break;
            }
        }

        // The timer is reset before turning, so each turn waits for a fresh interval.
        if (IsOverRotateTimer())
        {
            ResetRotateTimer();
            if (RotateAni_ != null)
            {
                Vector3 localEulerAngles = RotateAni_.transform.localEulerAngles;
                localEulerAngles.z -= 5;
                // Wraps the angle into 0..359, e.g. z 3 minus 5 gives -2, then 358.
                localEulerAngles.z = (localEulerAngles.z + 360) % 360;
                RotateAni_.transform.localEulerAngles = localEulerAngles;
            }
        }

        int nTotalSecs = GameLogic.Instance.GetStatusTipCountdownSecs();
        // For KickOff, nRemainSecs_ first holds the value passed to OnShow, so the first update
        // runs as soon as GameLogic reports a different number.
        if (nRemainSecs_ != nTotalSecs)
        {
            nRemainSecs_ = nTotalSecs;
            switch (CurStatusTipType_)
            {
                case e_StatusTipType.MatchPlayer:
                    {
                        if (nRemainSecs_ > 0)
                        {
                            // While matching, the text stays fixed and the seconds are not shown.
                            Tip_.text = EnvVariablesMgr.Instance.GetGameString(1111);
                        }
                        else
                        {
                            // Reaching zero takes the same exit as the 32-second limit above.
                            Player.Instance.SendMsg_PvpBattleStatus(pb.PvpBattleStatus.NotInPvpRoom, CurPvpBattleMode_, e_Faction.None);
                            if (CurPvpBattleMode_ == PvpBattleMode.Mode_1v1_Practice)
                            {
                                Tips.MsgBox(EnvVariablesMgr.Instance.GetGameString(1121), null, EnvVariablesMgr.Instance.GetGameString(1066));
                            }

                            UIManager.OnCloseWindow<StatusTipPanel>();    
                        }                        
                    }
                    break;
                case e_StatusTipType.RivalOffline:
                    {
                        if (nRemainSecs_ > 0)
                        {
                            // The formatted game string receives the remaining seconds as its
                            // argument, and the bottom button stays hidden during the wait.
                            Tip_.text = string.Format(EnvVariablesMgr.Instance.GetGameString(1112), nRemainSecs_);
                            Btn_Bottom.gameObject.SetActive(false);
                        }
                        else
                        {
                            Player.Instance.SendMsg_PvpBattleStatus(pb.PvpBattleStatus.NotInPvpRoom, CurPvpBattleMode_, e_Faction.None);

                            UIGlobal.PlayUISound("Goal_Oriented_060_sec_mp3", true);
                            UIManager.OnCloseWindow<BattlePanel>();
                            UIManager.OnCloseWindow<StatusTipPanel>();
                        }
                    }
                    break;
                case e_StatusTipType.KickOff:
                    {
                        if (nRemainSecs_ > 0)
                        {
                            // Rebuilt with the current count; at zero the window only closes, and
                            // this panel sends nothing.
                            string content = string.Format("[" + KickoffReason_ + "]系统会在" + nRemainSecs_ + "秒后重新登录!");
                            Tip_.text = content;
                            Btn_Bottom.gameObject.SetActive(false);
                        }
                        else
                        {
                            UIManager.OnCloseWindow<StatusTipPanel>();
                        }
                    }
                    break;
            }
        }
    }

	//------------------------------------------------------------
	protected override IEnumerator OnStart()
	{
        ResetStartTimer();
		yield break;
	}

	//------------------------------------------------------------
	protected override void OnBeginDestroy()
	{
	}

	//------------------------------------------------------------
	protected override void OnShow(params System.Object[] args)
	{
        ResetStartTimer();
        Ani_.SetActive(true);

        // args[0] must be an e_StatusTipType; MatchPlayer and RivalOffline also need a
        // PvpBattleMode in args[1], and KickOff needs a string reason and an int seconds count in
        // args[1] and args[2].
        CurStatusTipType_ = (e_StatusTipType)args[0];
        switch (CurStatusTipType_)
        {
            case e_StatusTipType.MatchPlayer:
                {
                    Title_.text = "寻找对手";
                    CurPvpBattleMode_ = (pb.PvpBattleMode)args[1];
                    // Synced so that OnUpdate does not treat the current count as a change on the
                    // first frame.
                    nRemainSecs_ = GameLogic.Instance.GetStatusTipCountdownSecs();

                    Btn_Bottom.SetActive(true);
                    Btn_BottomText.text = "取消";
                }
                break;
            case e_StatusTipType.ReLogin:
                {
                    Title_.text = "登录";
                    Tip_.text = "登录中...";
                    Btn_Bottom.SetActive(false);
                }
                break;
            case e_StatusTipType.RivalOffline:
                {
                    Title_.text = "等待对手";
                    CurPvpBattleMode_ = (pb.PvpBattleMode)args[1];

                    // Asks BattlePanel, through an event, to clear its battle effects while
                    // waiting.
                    EventDispatcher.TriggerEvent("BattlePanel.ProcClearBattleEffect");
                    Tip_.text = "等待对手返回竞技场...";
                }
                break;
            case e_StatusTipType.LoginTimeout:
                {
                    Title_.text = "登录超时";
                    Tip_.text = "登录超时,请刷新重试...";
                    Btn_Bottom.SetActive(true);
                    Btn_BottomText.text = "刷新";
                }
                break;
            case e_StatusTipType.MoneyNotEnough:
                {
                    Title_.text = "金币不足";
                    Tip_.text = "金币不足...";
                    Btn_Bottom.SetActive(true);
                    Btn_BottomText.text = "返回";
                }
                break;
            case e_StatusTipType.KickOff:
                {
                    Title_.text = "您已离线";
                    KickoffReason_ = (string)args[1];
                    nRemainSecs_ = (int)args[2];
                    string content = string.Format("[" + KickoffReason_ + "]系统会在" + nRemainSecs_ + "秒后重新登录!");

                    Tip_.text = content;
                    Btn_Bottom.gameObject.SetActive(false);
                    // The kick-off tip hides the spinning indicator, since only the countdown text
                    // changes.
                    Ani_.SetActive(false);
                }
                break;
            default:
                break;
        }
	}
	//------------------------------------------------------------
	protected override void OnReShow()
	{
	}

	//------------------------------------------------------------
	protected override void OnClose()
	{
	}

	//------------------------------------------------------------
	protected override void OnRegEvent()
	{
	}

	//------------------------------------------------------------
	protected override void OnUnregEvent() 
	{
    }

    private void OnClickBtnBottom(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01");
        switch (CurStatusTipType_)
        {
            case e_StatusTipType.MatchPlayer:
                {
                    // Cancelling a match reports leaving the room, as the timeout does.
                    Player.Instance.SendMsg_PvpBattleStatus(pb.PvpBattleStatus.NotInPvpRoom, CurPvpBattleMode_, e_Faction.None);

                    UIManager.OnCloseWindow<StatusTipPanel>();
                }
                break;
            case e_StatusTipType.RivalOffline:
                {
                }
                break;
            case e_StatusTipType.MoneyNotEnough:
                {
                    UIManager.OnCloseWindow<StatusTipPanel>();
                }
                break;
            // Refresh signs in again from the login screen.
            case e_StatusTipType.LoginTimeout:
                {
                    GameLogic.Instance.OnReLoginAtCurrentUI();
                    UIManager.OnCloseWindow<StatusTipPanel>();
                }
                break;
            default:
                break;
        }

        // Runs after every click, whatever the type, so a guide step that pointed at this button
        // is marked done.
        if (Player.Instance.GuideDataMgr.IsGuiding_)
        {
            Player.Instance.GuideDataMgr.IsGuiding_ = false;
            EventDispatcher.TriggerEvent("GuideMask.BattleOverRet");
        }
    }
}
