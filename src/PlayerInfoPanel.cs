/*
 * Two panels: a gift-code entry window and the player profile window that opens it. GiftPanel
 * checks the typed code, sends it to the server, and disables its OK button and shows a waiting
 * window until the "PlayerInfoPanel.GiftRet" event restores both. PlayerInfoPanel fills name,
 * faction icon, money, level, experience bar, head icon, PvP counts and achievement progress from
 * Player.Instance. It does this whenever it is shown or the "PlayerInfoPanel.ProcUpdateUI" event
 * fires. Its buttons open the gift, shop and achievement task windows, close the panel, or call
 * GameLogic's relogin.
 */
using System.Collections.Generic;
using UnityEngine;
using pb;
using dordetec;

public class GiftPanel : UIPanelBehaviour
{
    private GameObject CenterAnchor_;

    private UILabel InputLabel_;
    private GameObject BtnClose_;
    private UIButton BtnOk_;

    protected override void OnAwake()
    {
        CenterAnchor_ = transform.FindChild("Center_Anchor").gameObject;
        InputLabel_ = CenterAnchor_.transform.FindChild("Background/Input/Label").GetComponent<UILabel>();
        BtnClose_ = CenterAnchor_.transform.FindChild("Background/ButtonClose").gameObject;
        BtnOk_ = CenterAnchor_.transform.FindChild("Background/ButtonOk").GetComponent<UIButton>();

        UIEventListener.Get(BtnClose_).onClick = OnClickCloseBtn;
        UIEventListener.Get(BtnOk_.gameObject).onClick = OnClickOkBtn;
    }

    private void OnClickCloseBtn(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01", false);
        UIManager.OnCloseWindow<GiftPanel>();
    }

    /// <summary>
    /// Empty input shows tip 1107. Input equal to game string 1113 is ignored without a tip.
    /// Anything else is sent as the gift code.
    /// </summary>
    private void OnClickOkBtn(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01", false);

        string key = InputLabel_.text;
        if (string.IsNullOrEmpty(key))
        {
            Tips.Text(EnvVariablesMgr.Instance.GetGameString(1107));
            return;
        }

        if (key == EnvVariablesMgr.Instance.GetGameString(1113))
        {
            return;
        }

        Player.Instance.SendMsg_ExchangeGifts(key);

        // The button is disabled and a waiting window shown so the code cannot be sent again until
        // GiftRet runs; if that event never fires, both stay as set here.
        BtnOk_.isEnabled = false;
        UIManager.OnShowWindow<WaitingPanel>(UIWindowShowMode.DoNothing_SecondWindow);
    }

    protected override void OnUpdate()
    {
    }

    protected override System.Collections.IEnumerator OnStart()
    {
        yield break;
    }

    protected override void OnBeginDestroy()
    {
    }

    protected override void OnShow(params object[] args)
    {
    }

    protected override void OnReShow()
    {
    }

    protected override void OnClose()
    {
    }

    /// <summary>
    /// Undoes both steps OnClickOkBtn takes after sending; no exchange result is read here.
    /// </summary>
    private void GiftRet()
    {
        BtnOk_.isEnabled = true;
        UIManager.OnCloseWindow<WaitingPanel>();
    }

    protected override void OnRegEvent()
    {
        // GiftPanel listens under the PlayerInfoPanel prefix, so any sender must use this exact
        // string.
        dordetec.EventDispatcher.AddEventListener("PlayerInfoPanel.GiftRet", GiftRet);
    }

    protected override void OnUnregEvent()
    {
        dordetec.EventDispatcher.RemoveEventListener("PlayerInfoPanel.GiftRet", GiftRet);
    }
}

public class PlayerInfoPanel:UIPanelBehaviour
{
    GameObject CenterAnchor_;
    GameObject RoleIconContainer_;
    UISprite RoleIcon_;
    UILabel PlayerName_;
    UISprite Faction_;
    UILabel PlayerMoney_;
    GameObject BtnAddMoney_;
    UISprite ExpSprite_;
    UILabel ExpValue_;
    UILabel Lev_;
    GameObject BtnBack_;
    GameObject BtnAchievementDetail_;
    GameObject BtnChangeID_;
    GameObject BtnGift_;
    UILabel AchievementCount_;
    UILabel BattleCount_;
    UILabel WinCount_;

    protected override void OnAwake()
    {
        CenterAnchor_ = transform.FindChild("Center_Anchor").gameObject;
        RoleIconContainer_ = CenterAnchor_.transform.FindChild("Background/RoleIconContainer").gameObject;
        RoleIcon_ = RoleIconContainer_.transform.FindChild("HeadIcon").GetComponent<UISprite>();
        PlayerName_ = CenterAnchor_.transform.FindChild("Background/Name/name_di/Text").GetComponent<UILabel>();
        Faction_ = CenterAnchor_.transform.FindChild("Background/Name/Faction").GetComponent<UISprite>();
        PlayerMoney_ = CenterAnchor_.transform.FindChild("Background/Money/money_di/Value").GetComponent<UILabel>();
        BtnAddMoney_ = CenterAnchor_.transform.FindChild("Background/Money/AddButton").gameObject;
        ExpSprite_ = CenterAnchor_.transform.FindChild("Background/Exp/Foreground").GetComponent<UISprite>();
        ExpValue_ = CenterAnchor_.transform.FindChild("Background/Exp/ExpValue").GetComponent<UILabel>();
        Lev_ = CenterAnchor_.transform.FindChild("Background/Exp/Lv/Value").GetComponent<UILabel>();
        BtnBack_ = CenterAnchor_.transform.FindChild("Btn_Back").gameObject;
        BtnAchievementDetail_ = CenterAnchor_.transform.FindChild("Background/DetailInfo/Achievement/DetailButton").gameObject;
        AchievementCount_ = CenterAnchor_.transform.FindChild("Background/DetailInfo/Achievement/Value").GetComponent<UILabel>();
        BattleCount_ = CenterAnchor_.transform.FindChild("Background/DetailInfo/BattleCount/Value").GetComponent<UILabel>();
        WinCount_ = CenterAnchor_.transform.FindChild("Background/DetailInfo/WinCount/Value").GetComponent<UILabel>();
        BtnChangeID_ = CenterAnchor_.transform.FindChild("Background/DetailInfo/ChangeID/ChangeIDButton").gameObject;
        BtnGift_ = CenterAnchor_.transform.FindChild("Background/DetailInfo/ChangeID/GiftButton").gameObject;

        UIEventListener.Get(BtnChangeID_).onClick = OnClickChangeID;
        UIEventListener.Get(BtnGift_).onClick = OnClickGift;
        UIEventListener.Get(BtnAddMoney_).onClick = OnClickAddMoney;
        UIEventListener.Get(BtnBack_).onClick = OnClickBack;
        UIEventListener.Get(BtnAchievementDetail_).onClick = OnClickAchivementDetail;
    }

    void OnClickChangeID(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01", false);
        GameLogic.Instance.OnReLoginAtCurrentUI();
    }

    void OnClickGift(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01", false);
        UIManager.OnShowWindow<GiftPanel>(UIWindowShowMode.DoNothing_SecondWindow);
    }

    void OnClickAddMoney(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01", false);

        UIManager.OnShowWindow<ShopPanel>(UIWindowShowMode.DoNothing_SecondWindow);
        // Fired right after the shop window is requested, so it reaches the shop only if the shop
        // is listening by then.
        dordetec.EventDispatcher.TriggerEvent("ShopPanel.ChangeToGoldList");
    }

    void OnClickBack(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01", false);

        UIManager.OnCloseWindow<PlayerInfoPanel>();
    }

    void ClosePanel()
    {
        UIManager.OnCloseWindow<PlayerInfoPanel>();
    }

    void OnClickAchivementDetail(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01", false);

        // Level gate example: with an open level of 10, a level 8 player gets tip 1021 formatted
        // with 10 and no window opens. At level 10 or above the achievement list opens.
        int curLev = Player.Instance.GetLev();
        int taskOpenLev = GameConfig.Instance.GetTaskOpenLev();
        if (taskOpenLev > curLev)
        {
            Tips.Text(string.Format(
                EnvVariablesMgr.Instance.GetGameString(1021),
                taskOpenLev));
            return;
        }

        // TaskPanel receives the achievement type and the detail button's world position as its
        // arguments.
        UIManager.OnShowWindow<TaskPanel>(UIWindowShowMode.DoNothing_SecondWindow, e_TaskType.Achievement, BtnAchievementDetail_.transform.position);
    }

    protected override void OnUpdate()
    {

    }

    protected override System.Collections.IEnumerator OnStart()
    {
        yield break;
    }

    /// <summary>
    /// Starts the panel at zero scale at local (-220, 445, 0), then tweens scale to one and local
    /// position to the origin together over 0.6 seconds.
    /// </summary>
    void PlayUIOpenTween()
    {
        transform.localScale = UnityEngine.Vector3.zero;
        transform.localPosition = new UnityEngine.Vector3(-220, 445, 0);

        iTween.ScaleTo(gameObject, iTween.Hash(
            "scale", UnityEngine.Vector3.one,
            "time", 0.6f,
            "easytype", iTween.EaseType.easeInOutQuad));
        iTween.MoveTo(gameObject, iTween.Hash(
            "position", UnityEngine.Vector3.zero,
            "time", 0.6f,
            "islocal", true,
            "easytype", iTween.EaseType.easeInOutQuad));
    }

    protected override void OnBeginDestroy()
    {

    }

    protected override void OnShow(params object[] args)
    {
        ProcUpdateUI();
    }

    /// <summary>
    /// Reads every value fresh from Player.Instance on each call, so the event can rerun it at any
    /// time.
    /// </summary>
    void ProcUpdateUI()
    {
        PlayerName_.text = Player.Instance.GetName();
        SetFactionSpriteName();
        PlayerMoney_.text = Player.Instance.GetMoney().ToString();
        Lev_.text = Player.Instance.GetLev().ToString();

        int curExp = Player.Instance.GetExp();
        // maxExp falls back to curExp when no level data is found, so the bar shows full, as in
        // 30/30. With data, 30 of 120 needed gives a fill of 0.25 and "30/120". With no data and
        // zero experience the float division is 0/0, which yields NaN.
        int maxExp = curExp;
        GrowPlayerLevData data = GrowDataManager.Instance.PlayerLevMgr.Query(Player.Instance.GetLev());
        if (data != null)
        {
            maxExp = data.GetNeededExp();
        }

        ExpSprite_.fillAmount = (float) curExp/ (float) maxExp;
        ExpValue_.text = curExp + "/" + maxExp;

        // Uses the head icon name with "_L" appended; the 0.7 scale is set after MakePixelPerfect
        // so it is applied last.
        RoleIcon_.spriteName = Player.Instance.GetHeadIcon() + "_L";
        RoleIcon_.MakePixelPerfect();
        RoleIcon_.transform.localScale = UnityEngine.Vector3.one * 0.7f;

        //战报
        BattleCount_.text = Player.Instance.GetPvpBattleCount().ToString();
        WinCount_.text = Player.Instance.GetPvpWinCount().ToString();

        //成就
        int finishedCnt = Player.Instance.TaskMgr.GetAchievementFinishedCount();
        int totalCnt = Player.Instance.TaskMgr.GetAchievementTotalCount();
        // Shown as finished/total, for example "12/40".
        AchievementCount_.text = string.Format("{0}/{1}", finishedCnt, totalCnt);
    }

    /// <summary>
    /// Maps each of the four factions to its own sprite; any other value leaves the name as
    /// string.Empty.
    /// </summary>
    void SetFactionSpriteName()
    {
        string factionSpriteName = string.Empty;
        e_Faction eFaction = Player.Instance.GetFaction();
        switch (eFaction)
        {
            case e_Faction.Air:
                factionSpriteName = "green_50x50";
                break;
            case e_Faction.Earth:
                factionSpriteName = "brown_50x50";
                break;
            case e_Faction.Water:
                factionSpriteName = "blue_50x50";
                break;
            case e_Faction.Fire:
                factionSpriteName = "red_50x50";
                break;
        }

        Faction_.spriteName = factionSpriteName;
        Faction_.MakePixelPerfect();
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
                "PlayerInfoPanel.ProcUpdateUI",
                ProcUpdateUI);
    }

    protected override void OnUnregEvent()
    {
        dordetec.EventDispatcher.RemoveEventListener(
                "PlayerInfoPanel.ProcUpdateUI",
                ProcUpdateUI);
    }
}
