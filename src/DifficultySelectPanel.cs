/*
 * Difficulty chooser shown before a PvE battle. On awake it caches its buttons and lock overlays
 * and registers click handlers and guide buttons. On show it stores the PvE mode passed in and
 * puts a lock, with the required level, over each difficulty the player has not reached. A click
 * checks the level again and shows a tip if it is too low; otherwise it closes this panel and
 * opens BattlePanel with the stored mode and the chosen difficulty.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using dordetec;
using pb;

public class DifficultySelectPanel : UIPanelBehaviour
{
    GameObject CenterAnchor_;
    GameObject Btn_Easy;
    GameObject Btn_Middle;
    GameObject LockMiddle_;
    UILabel LockMiddleValue_;
    GameObject Btn_Hard;
    GameObject LockHard_;
    UILabel LockHardValue_;
    GameObject Btn_Close;
    /// <summary>
    /// Stays at the simulated mode when OnShow gets no arguments.
    /// </summary>
    PveBattleMode CurPveMode_ = PveBattleMode.Mode_SimulatedConfrontation;

    protected override void OnAwake()
    {
        CenterAnchor_ = transform.FindChild("Center_Anchor").gameObject;
        Background_ = CenterAnchor_.transform.FindChild("Background").gameObject;
        Btn_Easy = CenterAnchor_.transform.FindChild("Background/Btn_Easy").gameObject;
        Btn_Middle = CenterAnchor_.transform.FindChild("Background/Btn_Middle").gameObject;
        LockMiddle_ = Btn_Middle.transform.FindChild("Lock").gameObject;
        LockMiddleValue_ = LockMiddle_.transform.FindChild("Lev/Value").GetComponent<UILabel>();
        Btn_Hard = CenterAnchor_.transform.FindChild("Background/Btn_Hard").gameObject;
        LockHard_ = Btn_Hard.transform.FindChild("Lock").gameObject;
        LockHardValue_ = LockHard_.transform.FindChild("Lev/Value").GetComponent<UILabel>();
        Btn_Close = CenterAnchor_.transform.FindChild("Background/Btn_Close").gameObject;

        UIEventListener.Get(Btn_Easy).onClick = OnClickBtnEasy;
        UIEventListener.Get(Btn_Middle).onClick = OnClickBtnMiddle;
        UIEventListener.Get(Btn_Hard).onClick = OnClickBtnHard;
        UIEventListener.Get(Btn_Close).onClick = OnClickBtnClose;

        // Registering with the guide manager lets tutorial steps find these buttons by type.
        GuideButtonManager.Instance.AddBtn(e_GuideButtonType.DifficultySelectPanel_Easy, Btn_Easy);
        GuideButtonManager.Instance.AddBtn(e_GuideButtonType.DifficultySelectPanel_Middle, Btn_Middle);
        GuideButtonManager.Instance.AddBtn(e_GuideButtonType.DifficultySelectPanel_Hard, Btn_Hard);
        GuideButtonManager.Instance.AddBtn(e_GuideButtonType.ToHomeUI_DifficultySelectPanel, Btn_Close);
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
        // The mode argument is optional; without it, the last stored value (or the default) stays
        // in use.
        if (args.Length > 0)
        {
            CurPveMode_ = (PveBattleMode)args[0];
        }

        int middleLv = GameConfig.Instance.GetPveMiddleOpenLev();
        // The lock shows only while the player is below the opening level; at exactly that level
        // it hides.
        LockMiddle_.SetActive(Player.Instance.GetLev() < middleLv);
        LockMiddleValue_.text = middleLv.ToString();

        int hardLv = GameConfig.Instance.GetPveHardOpenLev();
        LockHard_.SetActive(Player.Instance.GetLev() < hardLv);
        LockHardValue_.text = hardLv.ToString();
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

    public void OnClickBtnEasy(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01");
        // Easy has no level requirement, so it goes straight to the battle.
        ShowBattlePanel(e_Difficulty.Easy);

        //Track
        Player.Instance.TrackEvent_PVE_Clicked(pb.PveBattleMode.Mode_SimulatedConfrontation, 0, e_Difficulty.Easy);
    }

    void OnClickBtnMiddle(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01");
        int openLv = GameConfig.Instance.GetPveMiddleOpenLev();
        // Same test as the lock overlay in OnShow, repeated here so a locked button cannot start a
        // battle. The tip string is formatted with the required level.
        if (Player.Instance.GetLev() < openLv)
        {
            Tips.Text(string.Format(EnvVariablesMgr.Instance.GetGameString(1124), openLv));
            return;
        }

        ShowBattlePanel(e_Difficulty.Middle);

        //Track
        Player.Instance.TrackEvent_PVE_Clicked(pb.PveBattleMode.Mode_SimulatedConfrontation, 0, e_Difficulty.Middle);
    }

    void OnClickBtnHard(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01");
        int openLv = GameConfig.Instance.GetPveHardOpenLev();
        if (Player.Instance.GetLev() < openLv)
        {
            Tips.Text(string.Format(EnvVariablesMgr.Instance.GetGameString(1125), openLv));
            return;
        }

        ShowBattlePanel(e_Difficulty.Hard);

        //Track
        Player.Instance.TrackEvent_PVE_Clicked(pb.PveBattleMode.Mode_SimulatedConfrontation, 0, e_Difficulty.Hard);
    }

    void OnClickBtnVeryHard(GameObject go)
    {
        ShowBattlePanel(e_Difficulty.VeryHard);
    }

    void ShowBattlePanel(e_Difficulty difficulty)
    {
        // This panel closes before BattlePanel opens. BattlePanel receives the game mode Pve, the
        // stored PvE mode and the difficulty as its show arguments, in that order.
        UIManager.OnCloseWindow<DifficultySelectPanel>();
        UIManager.OnShowWindow<BattlePanel>(
            UIWindowShowMode.DoNothing_SecondWindow,
            e_GameMode.Pve,
            CurPveMode_,
            difficulty);
    }

    /// <summary>
    /// Only closes the panel; no battle is started.
    /// </summary>
    void OnClickBtnClose(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01");
        UIManager.OnCloseWindow<DifficultySelectPanel>();
    }

    /// <summary>
    /// Maps guide ids to buttons: 3001 is easy, 3002 is middle and 3003 is hard. Any other id gives
    /// null, which callers must handle.
    /// </summary>
    public GameObject GetGuideComponentByID(int id)
    {
        switch (id)
        {
            case 3001:
                {
                    return Btn_Easy;
                }
            case 3002:
                {
                    return Btn_Middle;
                }
            case 3003:
                {
                    return Btn_Hard;
                }
            default:
                {
                    return null;
                }
        }
    }

    public void OnClickComponentEvent(int id)
    {
        if (id == 3001)
        {
        }
    }
}
