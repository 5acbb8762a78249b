/*
 * Drives the home screen. On Awake it finds each widget under BasePanel/Center_Anchor by child
 * path, wires the click handlers, fills a scroll view with five battle entries, subscribes to the
 * HomeUI.* dispatcher events, and paints the player's name, faction, head icon, money, level,
 * experience and tip dots. Later changes arrive through those events. Money and exp refreshes are
 * delayed 0.3 s and share the LevUp_ flag with the level-up handlers, so a refresh does not
 * overwrite a level-up animation. Those handlers only set flags and start values; Update plays the
 * animations frame by frame and also polls the task tip and the guide state.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIHomeManager : UIManager
{
    public UIHomeManager()
    {
    }

    private UISprite HeadIcon_;
    private UILabel Name_;
    private UISprite Faction_;
    private UILabel Money_;
    private GameObject BtnAddMoney_;
    private UISlider ExpSlider_;
    private UILabel ExpLabel_;
    private UILabel Lev_;
    private GameObject BtnMail_;
    private GameObject MailTip_;
    private GameObject BtnSetting_;
    private GameObject Btn_Test_;
    private GameObject Btn_Console;
    private GameObject BtnSignin_;
    private GameObject SigninTip_;
    private GameObject Btn_Help;

    private GameObject BtnShop_;
    private GameObject ShopOpenLev_;
    private UILabel ShopOpenLevValue_;
    private GameObject BtnRank_;

    private GameObject BtnFriend_;
    private GameObject FriendTips_;

    private GameObject BtnTask_;
    private GameObject TaskOpenLev_;
    private UILabel TaskOpenLevValue_;
    private GameObject TaskTips_;

    private GameObject ScrollViewContainer_;
    private sjScrollView ScollView_;

    private void Awake()
    {
        // Registers this screen as the current UI before anything else, so later code that reads
        // UIManager.Current (for example OnClickBtnMoreGame's camera capture) finds this instance
        // and its camera.
        UIManager.Current = this;
        UICamera = gameObject.GetComponentInChildren<UICamera>().GetComponent<Camera>();
        // Every widget lookup below is a path relative to this anchor, so renaming or moving a
        // node in the prefab breaks the matching FindChild line.
        GameObject BtnBasePanel = transform.FindChild("BasePanel/Center_Anchor").gameObject;


        HeadIcon_ = BtnBasePanel.transform.FindChild("IconContainer/HeadIcon").GetComponent<UISprite>();
        UIEventListener.Get(HeadIcon_.gameObject).onClick = OnClickHeadIcon;
        Name_ = BtnBasePanel.transform.FindChild("Name/Text").GetComponent<UILabel>();
        Faction_ = BtnBasePanel.transform.FindChild("Name/Faction").GetComponent<UISprite>();
        ExpSlider_ = BtnBasePanel.transform.FindChild("ExpSlider").GetComponent<UISlider>();
        // Level and exp label are looked up under the slider, not under the anchor.
        Lev_ = ExpSlider_.transform.FindChild("Lev/Value").GetComponent<UILabel>();
        ExpLabel_ = ExpSlider_.transform.FindChild("Label").GetComponent<UILabel>();
        Money_ = BtnBasePanel.transform.FindChild("Money/Value").GetComponent<UILabel>();
        BtnAddMoney_ = BtnBasePanel.transform.FindChild("Money/Btn_Add").gameObject;

        UIEventListener.Get(BtnAddMoney_).onClick = OnClickAddMoney;

        Btn_Help = BtnBasePanel.transform.FindChild("Btn_Help").gameObject;
        BtnSetting_ = BtnBasePanel.transform.FindChild("Btn_Setting").gameObject;
        BtnMail_ = BtnBasePanel.transform.FindChild("Btn_Mail").gameObject;
        MailTip_ = BtnBasePanel.transform.FindChild("Btn_Mail/Tip").gameObject;
        BtnSignin_ = BtnBasePanel.transform.FindChild("Btn_Signin").gameObject;
        SigninTip_ = BtnBasePanel.transform.FindChild("Btn_Signin/Tip").gameObject;
        Btn_Test_ = BtnBasePanel.transform.FindChild("Btn_Test").gameObject;
        Btn_Console = BtnBasePanel.transform.FindChild("Btn_Console").gameObject;
        
        UIEventListener.Get(BtnSetting_).onClick = OnClickBtnSetting;
        UIEventListener.Get(BtnSignin_).onClick = OnClickBtnSignin;
        UIEventListener.Get(BtnMail_).onClick = OnClickBtnMail;
        UIEventListener.Get(Btn_Help).onClick = OnClickBtnHelp;
        // Handlers are attached whether or not the test buttons are shown; the setting below only
        // controls their visibility.
        UIEventListener.Get(Btn_Test_).onClick = OnClickBtnTestAddExp;
        UIEventListener.Get(Btn_Console).onClick = OnClickBtnConsole;

        if (RuntimeSetting.ShowTestBtn)
        {
            Btn_Test_.gameObject.SetActive(true);
            Btn_Console.gameObject.SetActive(true);
        }
        else
        {
            Btn_Test_.gameObject.SetActive(false);
            Btn_Console.gameObject.SetActive(false);
        }

        BtnShop_ = BtnBasePanel.transform.FindChild("BottomBtnsGrid/Btn_Shop").gameObject;
        ShopOpenLev_ = BtnShop_.transform.FindChild("OpenLev").gameObject;
        ShopOpenLevValue_ = ShopOpenLev_.transform.FindChild("Lev/Value").GetComponent<UILabel>();
        BtnRank_ = BtnBasePanel.transform.FindChild("BottomBtnsGrid/Btn_Rank").gameObject;

        BtnTask_ = BtnBasePanel.transform.FindChild("BottomBtnsGrid/Btn_Task").gameObject;
        TaskOpenLev_ = BtnTask_.transform.FindChild("OpenLev").gameObject;
        TaskOpenLevValue_ = TaskOpenLev_.transform.FindChild("Lev/Value").GetComponent<UILabel>();
        TaskTips_ = BtnTask_.transform.FindChild("Tip").gameObject;
        BtnFriend_ = BtnBasePanel.transform.FindChild("BottomBtnsGrid/Btn_Friend").gameObject;
        FriendTips_ = BtnFriend_.transform.FindChild("Tips").gameObject;
        UIEventListener.Get(BtnTask_).onClick = OnClickTask;
        UIEventListener.Get(BtnShop_).onClick = OnClickBtnShop;
        UIEventListener.Get(BtnRank_).onClick = OnClickBtnRank;
        UIEventListener.Get(BtnFriend_).onClick = OnClickBtnFriend;

        ScrollViewContainer_ = BtnBasePanel.transform.FindChild("BattleItemFrame/Container").gameObject;

        // The scroll view is created inside the container, spaced 20 units apart at depth 1, and
        // given one BattleListItem per battle type. GetBattleListItemByType and
        // OnClickBattleListItem later find these entries by scanning the view's children, not
        // through stored references.
        ScollView_ = UIGlobal.CreateNew<sjScrollView>(ScrollViewContainer_);
        ScollView_.InitVSpace(20);
        ScollView_.InitDepth(1);
        ScollView_.Add<BattleListItem>(e_BattleListType.PvpPrimary);
        ScollView_.Add<BattleListItem>(e_BattleListType.PvpSenior);
        ScollView_.Add<BattleListItem>(e_BattleListType.PveSim);
        ScollView_.Add<BattleListItem>(e_BattleListType.PveStage);
        ScollView_.Add<BattleListItem>(e_BattleListType.PvpPractice);

        // Each subscription here must have an identical RemoveEventListener in OnDestroy, with the
        // same name, type argument and method, or the dispatcher keeps a handler on a destroyed
        // object.
        dordetec.EventDispatcher.AddEventListener("HomeUI.ProcUpdateMoney", UpdateMoneyUI);
        dordetec.EventDispatcher.AddEventListener("HomeUI.UpdateExpUI", UpdateExpUI);
        dordetec.EventDispatcher.AddEventListener("HomeUI.ProcUpdateSigninTipState", ProcUpdateSigninTipState);
        dordetec.EventDispatcher.AddEventListener("HomeUI.ProcUpdateNewMailTipState", ProcUpdateNewMailTipState);
        dordetec.EventDispatcher.AddEventListener<pb.GS2CGrowLev>("HomeUI.PlayLevUpExpAddAni", PlayLevUpExpAddAni);
        dordetec.EventDispatcher.AddEventListener<pb.GS2CGrowLev>("HomeUI.PlayLevUpMoneyAddAni", PlayLevUpMoneyAddAni);
        dordetec.EventDispatcher.AddEventListener("HomeUI.ProcUpdateOpenLev", ProcUpdateOpenLev);
        dordetec.EventDispatcher.AddEventListener<bool>("HomeUI.WaitingRetMsg", WaitingRetMsg);
        dordetec.EventDispatcher.AddEventListener("HomeUI.UpdateFriendTips", UpdateFriendTips);

        // Registers the shop and task buttons with the guide system so guide steps can target
        // them.
        GuideButtonManager.Instance.AddBtn(e_GuideButtonType.HomeUI_Shop, BtnShop_);
        GuideButtonManager.Instance.AddBtn(e_GuideButtonType.HomeUI_Task, BtnTask_);

        UIGlobal.PlayUISound("Goal_Oriented_060_sec_mp3", true);

        // Requests the friend list as the screen opens; UpdateFriendTips shows the friend tip when
        // the reply fills the request list.
        FriendMsgHandle.Instance.OnC2GSRequestFriendList();

        // Runs last because it writes to the widgets found above.
        UpdatePlayerInfo();
    }

    void OnClickBtnTestAddExp(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01", false);
        Player.Instance.SendMsg_C2GSTestAddExp();
    }

    void OnClickBtnConsole(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01", false);
        // Toggles the console each press: visible becomes hidden and hidden becomes visible.
        UnityGuiConsole.Instance.Visible = !UnityGuiConsole.Instance.Visible;
    }

    void UpdatePlayerInfo()
    {
        //英雄头像
        Name_.text = Player.Instance.GetName();
        string PathString = string.Empty;
        // Any faction not listed leaves PathString empty, so the faction sprite gets an empty
        // name.
        switch (Player.Instance.GetFaction())
        {
            case e_Faction.Air:
                PathString = "green_50x50";
                break;
            case e_Faction.Earth:
                PathString = "brown_50x50";
                break;
            case e_Faction.Water:
                PathString = "blue_50x50";
                break;
            case e_Faction.Fire:
                PathString = "red_50x50";
                break;
        }
        Faction_.spriteName = PathString;
        Faction_.MakePixelPerfect();
        // The head icon uses the "_L" variant of the player's icon name. It is sized to the
        // sprite, then scaled to 0.7, so the scale must stay after MakePixelPerfect.
        HeadIcon_.spriteName = Player.Instance.GetHeadIcon() + "_L";
        HeadIcon_.MakePixelPerfect();
        HeadIcon_.transform.localScale = Vector3.one * 0.7f;
        // Fills money, level, exp bar, feature locks, sign-in tip and mail tip in one pass;
        // ProcUpdateLev also calls ProcUpdateOpenLev.
        ProcUpdateMoney();
        ProcUpdateLev();
        ProcUpdateSigninTipState();
        ProcUpdateNewMailTipState();
    }

    void ProcUpdateOpenLev()
    {
        int lev = Player.Instance.GetLev();

        int taskOpenLev = GameConfig.Instance.GetTaskOpenLev();
        // A feature unlocks once the level reaches its open level. For example, level 5 with an
        // open level of 5 hides the lock badge, while level 4 shows it with the text "5".
        // OnClickTask and OnClickBtnShop use the same rule (open level greater than current means
        // locked).
        if (lev >= taskOpenLev)
        {
            TaskOpenLev_.SetActive(false);
        }
        else
        {
            TaskOpenLev_.SetActive(true);
            TaskOpenLevValue_.text = taskOpenLev.ToString();
        }

        int shopOpenLev = GameConfig.Instance.GetShopOpenLev();
        if (lev >= shopOpenLev)
        {
            ShopOpenLev_.SetActive(false);
        }
        else
        {
            ShopOpenLev_.SetActive(true);
            ShopOpenLevValue_.text = shopOpenLev.ToString();
        }
    }

    //升级后会收到今日签到时间更改的消息，所以金钱会更新两次，需要在升级后不更新
    private bool LevUp_ = false;

    void UpdateMoneyUI()
    {
        // The refresh is delayed by 0.3 s so that a level-up event arriving in the meantime can
        // set LevUp_ and cancel it.
        Invoke("CheckNeedUpdateMoneyUI", 0.3f);
    }

    void CheckNeedUpdateMoneyUI()
    {
        // LevUp_ is a single flag shared with CheckNeedUpdateExpUI. Whichever delayed check runs
        // first after a level-up clears it and skips its refresh; the other one then runs
        // normally.
        if (LevUp_)
        {
            LevUp_ = false;
            return;
        }

        ProcUpdateMoney();
    }

    void ProcUpdateMoney()
    {
        int value = Player.Instance.GetMoney();
        Money_.text = value.ToString();
    }

    void ProcUpdateSigninTipState()
    {
        bool isToday = Player.Instance.SignMgr.IsSignToday();
        // The sign-in dot is shown only while the player has not signed in today.
        SigninTip_.SetActive(!isToday);
    }

    void ProcUpdateNewMailTipState()
    {
        bool hasNewMail = Player.Instance.MailDataMgr.HasNewData();
        MailTip_.SetActive(hasNewMail);
    }

    void UpdateExpUI()
    {
        // Delayed for the same reason as UpdateMoneyUI. It shares the same LevUp_ flag, so only
        // one of the two pending refreshes is skipped.
        Invoke("CheckNeedUpdateExpUI", 0.3f);
    }

    void CheckNeedUpdateExpUI()
    {
        if (LevUp_)
        {
            LevUp_ = false;
            return;
        }

        int lev = Player.Instance.GetLev();
        int curExp = Player.Instance.GetExp();
        // If the level table has no row for this level, totalExp stays equal to curExp and the bar
        // shows full. For example, curExp 150 with a needed exp of 600 gives a value of 0.25 and
        // the label "150/600".
        int totalExp = curExp;
        GrowPlayerLevData data = GrowDataManager.Instance.PlayerLevMgr.Query(lev);
        if (data != null)
        {
            totalExp = data.GetNeededExp();
        }
        ExpSlider_.value = ((float)curExp) / ((float)totalExp);
        ExpLabel_.text = string.Format("{0}/{1}", curExp, totalExp);
    }

    void ProcUpdateLev()
    {
        // Same bar and label math as CheckNeedUpdateExpUI, but with no delay or LevUp_ check. It
        // also writes the level number and refreshes the feature locks.
        int lev = Player.Instance.GetLev();
        Lev_.text = lev.ToString();
        int curExp = Player.Instance.GetExp();
        int totalExp = curExp;
        GrowPlayerLevData data = GrowDataManager.Instance.PlayerLevMgr.Query(lev);
        if (data != null)
        {
            totalExp = data.GetNeededExp();
        }
        ExpSlider_.value = ((float)curExp) / ((float)totalExp);
        ExpLabel_.text = string.Format("{0}/{1}", curExp, totalExp);

        ProcUpdateOpenLev();
    }

    //经验增加动画
    private int LevUpExpAddAniTimes_ = 0;
    private bool IsPlayingLevUpExpAddAni_ = false;
    private int NewLev_;

    void PlayLevUpExpAddAni(pb.GS2CGrowLev msg)
    {
        // The new level is shown at once and LevUp_ is set so the next delayed money or exp
        // refresh is dropped.
        Lev_.text = msg.NewLev.ToString();
        LevUp_ = true;

        // Reaching level 1 plays no animation; only the label and flag above change.
        if (msg.NewLev < 2)
            return;

        // One full bar sweep is played per level gained. For example, going from level 3 to 5
        // gives 2 sweeps, then a partial fill up to the exp held at level 5.
        LevUpExpAddAniTimes_ = msg.NewLev - msg.OrigLev;
        NewLev_ = msg.NewLev;
        IsPlayingLevUpExpAddAni_ = true;
    }

    void PlayLevUpMoneyAddAni(pb.GS2CGrowLev msg)
    {
        // The label shows the final amount at once. When a reward was given, Update then starts a
        // count from the previous amount up to this one.
        Money_.text = Player.Instance.GetMoney().ToString();

        if (msg.RewardMoney <= 0) return;
        StartMoney_ = Player.Instance.GetLastMoney();
        IsPlayingLevUpMoneyAddAni_ = true;
    }

    GameObject ExpAddEffect_ = null;

    bool IsPlayingLevUpMoneyAddAni_ = false;
    GameObject MoneyAddEffect_ = null;
    int StartMoney_;

    /// <summary>
    /// Destroys each child of the grid immediately, empties the returned list, and asks the grid to
    /// lay itself out again on its next update.
    /// </summary>
    void ClearGrid(UIGrid grid)
    {
        List<Transform> list = grid.GetChildList();
        for (int i = 0; i < list.Count; i++)
        {
            DestroyImmediate(list[i].gameObject);
        }
        list.Clear();
        grid.repositionNow = true;
    }

    void Start()
    {

    }

    void Update()
    {
        //等级经验增加动画
        if (IsPlayingLevUpExpAddAni_)
        {
            // Creates the level effect once per animation, offset from the slider, and forces its
            // local z to 17.5. Because DestroyImmediate at the end makes this reference compare
            // equal to null in Unity, the next level-up creates a new effect.
            if (ExpAddEffect_ == null)
            {
                ExpAddEffect_ = UIGlobal.PlayUIEffect("SE_PlayerLv", ExpSlider_.transform.position + new Vector3(0.315f, 0.2f, 0));
                Vector3 tmp = ExpAddEffect_.transform.localPosition;
                ExpAddEffect_.transform.localPosition = new Vector3(tmp.x, tmp.y, 17.5f);
            }

            // The slider rises 0.03 per frame from wherever it currently is. From 0, it passes 1.0
            // after 34 frames, then wraps to 0 and uses up one pass. The level text then counts
            // up: with NewLev_ 5 and 2 passes, it shows 4 after the first wrap and 5 after the
            // second.
            if (LevUpExpAddAniTimes_ > 0)
            {
                ExpSlider_.value += 0.03f;
                if (ExpSlider_.value >= 1.0f)
                {
                    ExpSlider_.value = 0;
                    --LevUpExpAddAniTimes_;
                    Lev_.text = (NewLev_ - LevUpExpAddAniTimes_).ToString();
                }
            }
            else
            {
                ExpSlider_.value += 0.03f;
                // After the last wrap, the bar fills to the player's exp divided by the exp needed
                // at NewLev_. It then snaps to that exact ratio, fires the finish event, restores
                // the level text and locks, and removes the effect.
                int totalExp = GrowDataManager.Instance.PlayerLevMgr.Query(NewLev_).GetNeededExp();
                if (ExpSlider_.value >= ((float)Player.Instance.GetExp() / totalExp))
                {
                    IsPlayingLevUpExpAddAni_ = false;
                    ExpSlider_.value = ((float)Player.Instance.GetExp() / totalExp);
                    ExpLabel_.text = string.Format("{0}/{1}", Player.Instance.GetExp(), totalExp);
                    dordetec.EventDispatcher.TriggerEvent("HomeUI.PlayLevUpExpAddAniFinish");
                    Lev_.text = NewLev_.ToString();
                    ProcUpdateOpenLev();

                    DestroyImmediate(ExpAddEffect_);
                }
            }
        }

        //金钱增加动画
        if (IsPlayingLevUpMoneyAddAni_)
        {
            if (MoneyAddEffect_ == null)
            {
                // Creates the coin effect once, offset from the money label and pushed to local z
                // 17.5. PlayingLevUpMoneyAddAniFinish destroys it.
                MoneyAddEffect_ = UIGlobal.PlayUIEffect("SE_PlayerCoin", Money_.transform.position + new Vector3(0.17f, 0.23f, 0));
                Vector3 temp = MoneyAddEffect_.transform.localPosition;
                MoneyAddEffect_.transform.localPosition = new Vector3(temp.x, temp.y, 17.5f);
            }
            // iTween calls UpdtaeMoneyLabel by name on each step and PlayingLevUpMoneyAddAniFinish
            // at the end, which removes the effect. Both method names must stay in step with these
            // strings.
            iTween.ValueTo(this.gameObject, iTween.Hash("from", StartMoney_, "to", Player.Instance.GetMoney(), "time", 0.2f,
              "easetype", iTween.EaseType.easeInOutQuad, "onupdate", "UpdtaeMoneyLabel", "oncomplete", "PlayingLevUpMoneyAddAniFinish"));

            // The label grows to 1.5x over 0.2 s, and a second tween delayed by 0.2 s shrinks it
            // back, so the pulse lasts 0.4 s in total.
            iTween.ScaleTo(Money_.gameObject, iTween.Hash("scale", Vector3.one * 1.5f, "time", 0.2f, "easetype", iTween.EaseType.easeInOutQuad));
            iTween.ScaleTo(Money_.gameObject, iTween.Hash("scale", Vector3.one, "time", 0.2f, "delay", 0.2f, "easetype", iTween.EaseType.easeInOutQuad));
            // Cleared in the same frame so the tweens start only once per reward; the effect stays
            // until the iTween completion callback.
            IsPlayingLevUpMoneyAddAni_ = false;
        }

        // Both of these run every frame, not only when something changes.
        UpdateTaskRedPoint();

        CheckGuide();
    }

    void CheckGuide()
    {
        int limiteLev = Player.Instance.GuideDataMgr.GetCurLimiteLevel();
        // Fires only when a limit level is set, the player has reached it, and no window is on
        // top. Resetting the limit to 0 makes this a one-shot check.
        if (limiteLev > 0 && Player.Instance.GetLev() >= limiteLev)
        {
            if (string.IsNullOrEmpty(UIManager.GetTopUIName()))
            {
                Player.Instance.GuideDataMgr.SetCurLimiteLevel(0);
                if (RuntimeSetting.IsNeedGuideNew)
                {
                    UIManager.OnShowWindow<GuideMask>(UIWindowShowMode.Guide);
                }
            }
        }

        if (Player.Instance.GuideDataMgr.IsWaitingBattleOver_)
        {
            //已经退出战斗
            if (UIManager.GetTopUIGo() == null)
            {
                Player.Instance.GuideDataMgr.IsWaitingBattleOver_ = false;
                dordetec.EventDispatcher.TriggerEvent("GuideMask.BattleOverRet");
            }
        }

        // One-shot request: the flag is cleared before the guide mask is shown.
        if (Player.Instance.GuideDataMgr.StartingGuiding_)
        {
            Player.Instance.GuideDataMgr.StartingGuiding_ = false;
            if (RuntimeSetting.IsNeedGuideNew)
            {
                UIManager.OnShowWindow<GuideMask>(UIWindowShowMode.Guide);
            }
        }
    }

    void UpdateTaskRedPoint()
    {
        List<TaskData> tasks = Player.Instance.TaskMgr.GetDataList(e_TaskType.Daily);
        for (int i = 0; i < tasks.Count; ++i)
        {
            // Daily tasks are scanned first, then achievements. The first task that is
            // accomplished but not yet rewarded shows the tip and ends the scan early; the tip is
            // hidden only if no such task exists in either list.
            if (tasks[i].IsAccomplish() && (!tasks[i].IsReceiveReward()))
            {
                TaskTips_.gameObject.SetActive(true);
                return;
            }
        }

        tasks = Player.Instance.TaskMgr.GetDataList(e_TaskType.Achievement);
        for (int i = 0; i < tasks.Count; ++i)
        {
            if (tasks[i].IsAccomplish() && (!tasks[i].IsReceiveReward()))
            {
                TaskTips_.gameObject.SetActive(true);
                return;
            }
        }

        TaskTips_.gameObject.SetActive(false);
    }

    void UpdtaeMoneyLabel(float value)
    {
        // iTween passes fractional values between StartMoney_ and the target, so the label shows
        // the nearest whole number.
        Money_.text = Mathf.Round(value).ToString();
    }

    void PlayingLevUpMoneyAddAniFinish()
    {
        IsPlayingLevUpMoneyAddAni_ = false;
        DestroyImmediate(MoneyAddEffect_);
        // Runs when the money tween finishes; the locks are refreshed because the level may have
        // changed with the reward.
        ProcUpdateOpenLev();
    }

    void OnClickAddMoney(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01", false);
        UIManager.OnShowWindow<ShopPanel>(UIWindowShowMode.DoNothing_SecondWindow);
        // Opens the shop, then tells it to switch to the gold list; the order matters so the shop
        // window exists when the event fires.
        dordetec.EventDispatcher.TriggerEvent("ShopPanel.ChangeToGoldList");
    }

    public void OnClickTask(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01", false);
        int iCurLev = Player.Instance.GetLev();
        int iOpenLev = GameConfig.Instance.GetTaskOpenLev();
        if (iOpenLev > iCurLev)
        {
            // Shows the locked message: game string 1021 formatted with the open level.
            Tips.Text(string.Format(EnvVariablesMgr.Instance.GetGameString(1021), iOpenLev));
            return;
        }

        UIManager.OnShowWindow<TaskPanel>(UIWindowShowMode.DoNothing_SecondWindow, e_TaskType.Daily, BtnTask_.transform.position);
    }

    /// <summary>
    /// Steps the index left or right by one and clamps it to the range 0 to maxIndex - 1. For
    /// example, index 0 going left stays 0, and index 4 going right with maxIndex 5 stays 4. With
    /// maxIndex 0, the second clamp wins and the result is -1.
    /// </summary>
    private int CalculateCurIndex(bool isLeft, int index, int maxIndex)
    {
        if (isLeft)
        {
            --index;
        }
        else
        {
            ++index;
        }

        if (index < 0) index = 0;
        if (index > maxIndex - 1) index = maxIndex - 1;
        return index;
    }

    public void OnClickBtnShop(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01", false);

        int iCurLev = Player.Instance.GetLev();
        int iOpenLev = GameConfig.Instance.GetShopOpenLev();
        if (iOpenLev > iCurLev)
        {
            Tips.Text(string.Format(EnvVariablesMgr.Instance.GetGameString(1022), iOpenLev));
            return;
        }

        UIManager.OnShowWindow<ShopPanel>(UIWindowShowMode.DoNothing_SecondWindow);
    }

    void OnClickBtnRank(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01", false);

        // Both 1v1 rank lists are requested before the rank window opens.
        Player.Instance.SendMsg_RequestRankList(pb.PvpBattleMode.Mode_1v1_Primary);
        Player.Instance.SendMsg_RequestRankList(pb.PvpBattleMode.Mode_1v1_Senior);

        UIManager.OnShowWindow<RankPanel>(UIWindowShowMode.DoNothing_SecondWindow);
    }

    void OnClickBtnFriend(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01", false);

        UIManager.OnShowWindow<FriendPanel>(UIWindowShowMode.DoNothing_SecondWindow);
    }

    void OnClickBtnSetting(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01", false);

        UIManager.OnShowWindow<SettingPanel>(UIWindowShowMode.DoNothing_SecondWindow);
    }

    void OnClickBtnHelp(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01", false);

        UIManager.OnShowWindow<HelpPanel>(UIWindowShowMode.DoNothing_SecondWindow);
    }

    void OnClickBtnSignin(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01", false);

        // Uses the local "IsLoginToday" record to choose the panel's flag. Once signed in today,
        // the record is set to "0" and the flag is false. If not signed in and the record is empty
        // or not "1", the record becomes "1" and the flag is true. If it is already "1", the flag
        // is false. So true is passed only on the first open after a reset, until the player signs
        // in.
        if (Player.Instance.SignMgr.IsSignToday())
        {
            LocalStorage.Instance.SaveRecord("IsLoginToday", "0");
            UIManager.OnShowWindow<SigninPanel>(UIWindowShowMode.DoNothing_SecondWindow, false);
        }
        else
        {
            string s = LocalStorage.Instance.LoadRecord("IsLoginToday");
            if (string.IsNullOrEmpty(s))
            {
                LocalStorage.Instance.SaveRecord("IsLoginToday", "1");
                UIManager.OnShowWindow<SigninPanel>(UIWindowShowMode.DoNothing_SecondWindow, true);
            }
            else
            {
                if (s == "1")
                {
                    UIManager.OnShowWindow<SigninPanel>(UIWindowShowMode.DoNothing_SecondWindow, false);
                }
                else
                {
                    LocalStorage.Instance.SaveRecord("IsLoginToday", "1");
                    UIManager.OnShowWindow<SigninPanel>(UIWindowShowMode.DoNothing_SecondWindow, true);
                }
            }
        }
    }

    void OnClickBtnMail(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01", false);

        UIManager.OnShowWindow<MailPanel>(UIWindowShowMode.DoNothing_SecondWindow);
    }

    void OnClickBtnMoreGame(GameObject go)
    {
        // Captures a 640x1136 region of the current UI camera before the share window opens.
        UIGlobal.CaptureCamera(UIManager.Current.UICamera, new Rect(0, 0, 640, 1136));
        UIManager.OnShowWindow<SharePanel>(UIWindowShowMode.DoNothing_SecondWindow);
    }

    void OnClickHeadIcon(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01", false);

        UIManager.OnShowWindow<PlayerInfoPanel>(UIWindowShowMode.DoNothing_SecondWindow);
    }

    void OnDestroy()
    {
        dordetec.EventDispatcher.RemoveEventListener("HomeUI.ProcUpdateMoney", UpdateMoneyUI);
        dordetec.EventDispatcher.RemoveEventListener("HomeUI.UpdateExpUI", UpdateExpUI);
        dordetec.EventDispatcher.RemoveEventListener("HomeUI.ProcUpdateSigninTipState", ProcUpdateSigninTipState);
        dordetec.EventDispatcher.RemoveEventListener("HomeUI.ProcUpdateNewMailTipState", ProcUpdateNewMailTipState);
        dordetec.EventDispatcher.RemoveEventListener<pb.GS2CGrowLev>("HomeUI.PlayLevUpExpAddAni", PlayLevUpExpAddAni);
        dordetec.EventDispatcher.RemoveEventListener<pb.GS2CGrowLev>("HomeUI.PlayLevUpMoneyAddAni", PlayLevUpMoneyAddAni);
        dordetec.EventDispatcher.RemoveEventListener("HomeUI.ProcUpdateOpenLev", ProcUpdateOpenLev);
        dordetec.EventDispatcher.RemoveEventListener<bool>("HomeUI.WaitingRetMsg", WaitingRetMsg);
        dordetec.EventDispatcher.RemoveEventListener("HomeUI.UpdateFriendTips", UpdateFriendTips);
    }

    public void WaitingRetMsg(bool isWaiting)
    {
        // true opens the waiting window and false closes it.
        if (isWaiting)
        {
            UIManager.OnShowWindow<WaitingPanel>(UIWindowShowMode.DoNothing_SecondWindow);
        }
        else
        {
            UIManager.OnCloseWindow<WaitingPanel>();
        }
    }

    public GameObject GetGuideComponentByID(eGuideComponentID id)
    {
        // Maps a guide target id to the object to highlight. Two pairs of ids share one battle
        // entry, and any id not listed returns null.
        switch (id)
        {
            case eGuideComponentID.HomeUI_PveSim:
            case eGuideComponentID.HomeUI_PveSim2:
                return GetBattleListItemByType(e_BattleListType.PveSim);
            case eGuideComponentID.HomeUI_PvPPrimary:
            case eGuideComponentID.HomeUI_PvPPrimary2:
                return GetBattleListItemByType(e_BattleListType.PvpPrimary);
            case eGuideComponentID.HomeUI_PvPSenior:
                return GetBattleListItemByType(e_BattleListType.PvpSenior);
            case eGuideComponentID.HomeUI_PVEStage:
                return GetBattleListItemByType(e_BattleListType.PveStage);
            case eGuideComponentID.HomeUI_ShopEnter:
                return BtnShop_;
            case eGuideComponentID.HomeUI_TaskEnter:
                return BtnTask_;
            default:
                return null;
        }
    }

    public GameObject GetBattleListItemByType(e_BattleListType type)
    {
        // Linear scan of the scroll view's children. It returns the first entry of the given type,
        // or null if none matches.
        for (int i = 0; i < ScollView_.transform.childCount; ++i)
        {
            BattleListItem battleListItem = ScollView_.transform.GetChild(i).GetComponent<BattleListItem>();
            if (battleListItem != null && battleListItem.GetBattleListType() == type)
            {
                return battleListItem.gameObject;
            }
        }
        return null;
    }

    void UpdateFriendTips()
    {
        // The friend tip is shown while the pending friend request list is not empty.
        FriendTips_.SetActive(Player.Instance.FriendDataMgr.RequestFriendList_.Count > 0);
    }

    public void OnClickComponentEvent(int id)
    {
        // Dispatches guide click ids to the same actions the player can trigger: opening a battle
        // in one of two guide modes, clicking a battle entry, or pressing the shop or task button
        // (including their level checks). Any other id does nothing.
        switch (id)
        {
            case 1001:
                UIManager.OnShowWindow<BattlePanel>(UIWindowShowMode.DoNothing_SecondWindow, e_GameMode.GuideNew);
                break;
            case 1002:
                OnClickBattleListItem(e_BattleListType.PveSim);
                break;
            case 1003:
                OnClickBattleListItem(e_BattleListType.PvpPrimary);
                break;
            case 1005:
                OnClickBattleListItem(e_BattleListType.PvpSenior);
                break;
            case 1004:
                OnClickBattleListItem(e_BattleListType.PveStage);
                break;
            case 1007:
                OnClickBtnShop(BtnShop_);
                break;
            case 1006:
                OnClickTask(BtnTask_);
                break;
            case 1008:
                UIManager.OnShowWindow<BattlePanel>(UIWindowShowMode.DoNothing_SecondWindow, e_GameMode.GuideWithItem);
                break;
            default:
                break;
        }
    }

    public void OnClickBattleListItem(e_BattleListType type)
    {
        // Unlike GetBattleListItemByType, this does not stop at the first match; every entry of
        // the type is clicked.
        for (int i = 0; i < ScollView_.transform.childCount; ++i)
        {
            BattleListItem battleListItem = ScollView_.transform.GetChild(i).GetComponent<BattleListItem>();
            if (battleListItem != null && battleListItem.GetBattleListType() == type)
            {
                battleListItem.OnClickListItem(battleListItem.gameObject);
            }
        }
    }

    public void MoveEnterToScreen(int id)
    {
        UIPanel panel = ScollView_.GetComponent<UIPanel>();
        // Ids 1001 to 1003 and 1005 scroll the list back to the top. Id 1004 moves the panel up
        // 114 and sets the clip offset to -114; both change by the same amount in opposite
        // directions, so the clip window stays in place while the content shifts. Other ids leave
        // the scroll position unchanged.
        if ((id >= 1001 && id <= 1003) || (id == 1005))
        {
            panel.transform.localPosition = Vector3.zero;
            panel.clipOffset = new Vector2(0, 0);
        }
        else if (id == 1004)
        {
            panel.transform.localPosition = new Vector3(0, 114, 0);
            panel.clipOffset = new Vector2(0, -114);
        }
    }
}
