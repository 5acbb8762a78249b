/*
 * NGUI panel that hosts several kinds of tip under one center anchor: a one-button message box, a
 * confirm/cancel check box, floating texts, texts with an item icon, a tip container and an
 * exit-game dialog. OnAwake caches every child by path and wires the click handlers. The button
 * handlers raise the static callbacks on Tips and then hide their box. OnUpdate starts each queued
 * floating text and runs the roll timers. Each floating item destroys itself and calls TryToClose,
 * which closes the panel once TagPos has no children left.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 提示信息界面
/// </summary>
public class TipsPanel : UIPanelBehaviour
{
    /// <summary>
    /// Set in OnAwake, and the last panel to wake wins; floating tip items reach the panel through
    /// it to call TryToClose.
    /// </summary>
    public static TipsPanel Instance;

    private GameObject CenterAnchor_;

    //MsgBox
    private GameObject MsgBoxGo_;
    private UILabel MsgBoxLb_;
    private GameObject BtnOkGo_;
    private UILabel BtnOkLabel_;

    //checkBox
    private GameObject CheckBoxGo_;
    private UILabel CheckBoxLb_;
    private GameObject EnsureBtnGo_;
    private GameObject CancelBtnGo_;
    private UILabel EnsureLabel_;
    private UILabel CancelLabel_;


    //rollText
    private GameObject RollTextGo_;
    private UILabel RollTextLb_;
    private UIPlayTween RollTweenPlay_;
    private GameObject TagPosGo_;
    private GameObject TextPrefabGo_;
    private GameObject TextWithIconPrefabGo_;

    private GameObject ShowTipGo_;
    private UISprite Shilter_;
    private UIWidget TipWidget_;

    private GameObject ExitGamePanel_;
    private GameObject Btn_Back;
    private GameObject Btn_Exit;
    private GameObject Btn_Close;
    private GameObject Shiled_;

    /// <summary>
    /// Set by PlayText and re-armed by PlayTextAnim after each shown text; OnUpdate consumes it to
    /// start the next PlayTextAnim.
    /// </summary>
    private bool IsCanPlayNextText = false;

    private bool IsGameLog_ = false;

    /// <summary>
    /// Raised from the tween's finish callback and handled on the next OnUpdate, so CloseRollUI
    /// runs inside the frame loop.
    /// </summary>
    private bool IsNeedCloseRollAnim = false;
    private bool IsRollPlaying = false;

    /// <summary>
    /// Both timers add Time.deltaTime each frame; the roll check fires once more than 1 s has built
    /// up and the cleanup once more than 30 s has built up, and each timer then resets to 0.
    /// </summary>
    private float PlayRollSpaceTime_ = 0;
    private float CleanRollSpaceTime_ = 0;
    protected override void OnAwake()
    {
        Instance = this;
        // Every path below must exist in the panel's hierarchy, because FindChild returns null for
        // a missing child and the following .gameObject or GetComponent call would throw.
        CenterAnchor_ = transform.FindChild("Center_Anchor").gameObject;

        MsgBoxGo_ = CenterAnchor_.transform.FindChild("MsgBox").gameObject;
        MsgBoxLb_ = MsgBoxGo_.transform.FindChild("LbInfo").gameObject.GetComponent<UILabel>();
        BtnOkGo_ = MsgBoxGo_.transform.FindChild("BtnOK").gameObject;
        BtnOkLabel_ = BtnOkGo_.transform.FindChild("Label").GetComponent<UILabel>();
        // Assigning with = replaces any earlier click handler, while the exit-dialog buttons
        // further down add theirs with +=.
        UIEventListener.Get(BtnOkGo_).onClick = OnBtnOKClick;

        CheckBoxGo_ = CenterAnchor_.transform.FindChild("CheckBox").gameObject;
        CheckBoxLb_ = CheckBoxGo_.transform.FindChild("LbInfo").gameObject.GetComponent<UILabel>();
        EnsureBtnGo_ = CheckBoxGo_.transform.FindChild("BtnEnsure").gameObject;
        CancelBtnGo_ = CheckBoxGo_.transform.FindChild("BtnRefuse").gameObject;
        EnsureLabel_ = EnsureBtnGo_.transform.FindChild("Label").GetComponent<UILabel>();
        CancelLabel_ = CancelBtnGo_.transform.FindChild("Label").GetComponent<UILabel>();

        UIEventListener.Get(CancelBtnGo_).onClick = OnBtnCancelClick;
        UIEventListener.Get(EnsureBtnGo_).onClick = OnBtnEnsureClick;

        RollTextGo_ = CenterAnchor_.transform.FindChild("RollText").gameObject;
        RollTextLb_ = CenterAnchor_.transform.FindChild("RollText/Panel/LbInfo").GetComponent<UILabel>();
        RollTweenPlay_ = RollTextLb_.GetComponent<UIPlayTween>();

        TagPosGo_ = CenterAnchor_.transform.FindChild("TagPos").gameObject;

        ShowTipGo_ = CenterAnchor_.transform.FindChild("ShowTip").gameObject;
        Shilter_ = CenterAnchor_.transform.FindChild("ShowTip/Shilter").GetComponent<UISprite>();
        TipWidget_ = CenterAnchor_.transform.FindChild("ShowTip/TipContainer").GetComponent<UIWidget>();
        // Starts at TopLeft, and AdjustTipScreenPosition reads this value as its initial pivot.
        TipWidget_.pivot = UIWidget.Pivot.TopLeft;

        // Templates that PlayTextAnim and PlayTextWithIcon instantiate under TagPos.
        TextPrefabGo_ = UIGlobal.GetUITemplate("TipsTextItem");
        TextWithIconPrefabGo_ = UIGlobal.GetUITemplate("TipsTextWithIcon");

        ExitGamePanel_ = CenterAnchor_.transform.FindChild("ExitGamePanel").gameObject;
        ExitGamePanel_.SetActive(false);
        Btn_Back = ExitGamePanel_.transform.FindChild("BackButton").gameObject;
        Btn_Exit = ExitGamePanel_.transform.FindChild("ExitButton").gameObject;
        Btn_Close = ExitGamePanel_.transform.FindChild("CloseButton").gameObject;
        Shiled_ = ExitGamePanel_.transform.FindChild("Shield").gameObject;

        UIEventListener.Get(Btn_Back).onClick += ClickBackGame;
        UIEventListener.Get(Btn_Exit).onClick += ClickExitGame;
        UIEventListener.Get(Btn_Close).onClick += ClickCloseExitGame;
        // Clicking the shield behind the exit dialog closes it, just like the close button does.
        UIEventListener.Get(Shiled_).onClick += ClickCloseExitGame;
        UIEventListener.Get(Shilter_.gameObject).onClick = OnClickShilter;
        MsgBoxGo_.SetActive(false);
        RollTextGo_.SetActive(false);
        ShowTipGo_.SetActive(false);
        // Makes the roll tween start again from its beginning on every play.
        RollTweenPlay_.resetOnPlay = true;

        // The callback is bound by method name, so OnRollTweenPFinished must keep its name and
        // stay public, or the roll UI never closes.
        RollTweenPlay_.onFinished.Add(new EventDelegate(this, "OnRollTweenPFinished"));
    }

    protected override IEnumerator OnStart()
    {
        yield break;
    }

    protected override void OnUpdate()
    {
        if (IsCanPlayNextText)
        {
            // The flag is cleared before the coroutine starts, so each request starts exactly one
            // PlayTextAnim.
            IsCanPlayNextText = false;
            StartCoroutine(PlayTextAnim());
        }
        PlayRollSpaceTime_ += Time.deltaTime;
        if (PlayRollSpaceTime_ > 1f)
        {
            PlayRollSpaceTime_ = 0;
            TryPlayRoll();
        }

        CleanRollSpaceTime_ += Time.deltaTime;
        if (CleanRollSpaceTime_ > 30f)
        {
            CleanRollSpaceTime_ = 0;
            CleanRoll();
        }
        // Closing runs here rather than in the tween callback, so the deactivation happens during
        // Update.
        if (IsNeedCloseRollAnim)
        {
            IsNeedCloseRollAnim = false;
            CloseRollUI();
        }
    }

    protected override void OnBeginDestroy() { }
    protected override void OnShow(params object[] _params) { }
    protected override void OnReShow() { }
    protected override void OnClose() { }
    protected override void OnRegEvent() { }
    protected override void OnUnregEvent() { }
    //以下是几种特殊窗口提示
    //1.带一个按钮的提示窗口
    public void PlayMsgBox(string text, string btntext)
    {
        // The whole panel is activated first, so the box appears even when the panel was hidden.
        gameObject.SetActive(true);
        MsgBoxGo_.SetActive(true);
        MsgBoxLb_.text = text;
        BtnOkLabel_.text = btntext;
    }
    //2.带确定取消按钮的提示窗口
    public int PlayCheckBox(string text)
    {
        // Button labels are left as they are; set them with SetCheckBoxBtnLabel. The choice
        // arrives through Tips.OnBtnEnsureClicked or Tips.OnBtnRefuseClicked.
        gameObject.SetActive(true);
        CheckBoxGo_.SetActive(true);
        CheckBoxLb_.text = text;
        return 0;
    }

    //有箭头的文字提示
    public void PlayText()
    {
        gameObject.SetActive(true);
        TagPosGo_.SetActive(true);
        // No text is passed here; texts must already be queued through Tips.AddText, and the next
        // OnUpdate starts showing them.
        IsCanPlayNextText = true;
    }


    public void PlayTextWithIcon(ItemData item, string text)
    {
        gameObject.SetActive(true);
        TagPosGo_.SetActive(true);
        // Icon tips skip the queue and the 0.5 s spacing and start playing at once.
        GameObject objItem = NGUITools.AddChild(TagPosGo_, TextWithIconPrefabGo_);
        TipsTextWithIcon script = objItem.AddComponent<TipsTextWithIcon>();
        script.PlayText(item, text);
    }

    public void CloseMsgBox()
    {
        MsgBoxLb_.text = string.Empty;
        MsgBoxGo_.SetActive(false);
    }
    public void CloseCheckBox()
    {
        CheckBoxLb_.text = string.Empty;
        CheckBoxGo_.SetActive(false);
    }

    public void OnBtnOKClick(object go)
    {
        UIGlobal.PlayUISound("button", false);
        // The OK button raises Tips.OnFriendFightCancelClicked and then hides the box. The
        // delegate stays assigned afterwards.
        if (Tips.OnFriendFightCancelClicked != null)
        {
            Tips.OnFriendFightCancelClicked();
        }
        CloseMsgBox();
    }

    public void OnBtnCancelClick(object go)
    {
        UIGlobal.PlayUISound("button", false);
        // The callback runs before the box is hidden and is not cleared, so it fires again on the
        // next check box.
        if (Tips.OnBtnRefuseClicked != null)
        {
            Tips.OnBtnRefuseClicked();
        }
        CloseCheckBox();
    }
    public void OnBtnEnsureClick(object go)
    {
        UIGlobal.PlayUISound("button", false);
        if (Tips.OnBtnEnsureClicked != null)
        {
            Tips.OnBtnEnsureClicked();
        }
        CloseCheckBox();
    }


    UIWidget.Pivot AdjustTipScreenPosition(Vector3 mousePosition, int nTipWidth, int nTipHeigth, int nScreenWidth, int nScreenHeight)
    {
        // Returns only a pivot and does not assign it to TipWidget_. Example: mouse x 900, tip
        // width 200 and screen width 1024 give a right edge of 1100 > 1024, so the result is
        // TopRight. A right edge of exactly the screen width keeps TopLeft.
        int nTipRight = (int)mousePosition.x + nTipWidth;
        UIWidget.Pivot pivot = TipWidget_.pivot;
        Debug.Log("nTipRight/ nScreenWidth: " + nTipRight.ToString() + "/ " + nScreenWidth.ToString());
        if (nTipRight > nScreenWidth)
        {
            pivot = UIWidget.Pivot.TopRight;
        }
        else
        {
            pivot = UIWidget.Pivot.TopLeft;
        }
        if (IsGameLog_)
        {
            // Logs the mouse position only when IsGameLog_ is set.
            Vector3 newPosition = new Vector3(mousePosition.x, mousePosition.y, mousePosition.z);
            GameLog.Log(string.Format("newPosition->{0}", newPosition));
        }

        return pivot;
    }
    void OnClickShilter(GameObject go)
    {
        ShowTipGo_.SetActive(false);
    }

    string GetTipTitle(string str)
    {
        // Example: "abc" becomes "【abc】".
        return "【" + str + "】";
    }

    public void ShowHelpTips(string content)
    {
    }

    #region 冒字提示
    public void PlayTip(params object[] args)
    {
    }

    public IEnumerator PlayTextAnim()
    {
        // A null or empty text ends the coroutine without re-arming IsCanPlayNextText, so the
        // chain stops until PlayText is called again.
        string text = Tips.GetNextText();
        if (!string.IsNullOrEmpty(text))
        {
            GameObject objItem = NGUITools.AddChild(TagPosGo_, TextPrefabGo_);
            TipsTextItem script = objItem.AddComponent<TipsTextItem>();
            // Texts start at least 0.5 s apart, but each item's tween runs on its own, so several
            // texts can be on screen at once.
            IsCanPlayNextText = false;
            script.PlayText(text);
            yield return new WaitForSeconds(0.5f);
            IsCanPlayNextText = true;
        }
    }
    public void TryToClose()
    {
        if (TagPosGo_ == null)
        {
            return;
        }
        // The result includes TagPos's own transform, so a length of 1 means no active child items
        // remain.
        Transform[] objs = TagPosGo_.GetComponentsInChildren<Transform>();
        if (objs.Length <= 1)
        {
            // Each floating item calls this right after DestroyImmediate, so the item that just
            // finished is no longer counted.
            UIManager.OnCloseWindow<TipsPanel>();
        }
    }
    #endregion 冒字提示

    #region 退出游戏相关
    public void ShowExitGamePanel()
    {
        ExitGamePanel_.SetActive(true);
    }

    void ClickBackGame(GameObject go)
    {
        GameLog.Log("返回登录");
        // The order matters: the server connection is dropped and the game data cleared before the
        // Login scene loads.
        GameLogic.Instance.DisconnectGameServer();
        GameLogic.Instance.ClearAllData();
        Application.LoadLevel("Login");
    }

    void ClickExitGame(GameObject go)
    {
        GameLog.Log("退出游戏");
    }

    void ClickCloseExitGame(GameObject go)
    {
        ExitGamePanel_.SetActive(false);
    }
    #endregion 退出游戏相关

    #region ROLL消息相关
    void TryPlayRoll()
    {
        if (IsRollPlaying)
        {
            return;
        }
    }
    void CleanRoll()
    {
    }

    void CloseRollUI()
    {
        RollTextGo_.SetActive(false);
        // Clears the playing flag so the roll can play again.
        IsRollPlaying = false;
    }
    public void OnRollTweenPFinished()
    {
        IsNeedCloseRollAnim = true;
    }
    #endregion ROLL消息相关

    public void SetCheckBoxBtnLabel(string okStr, string cancelStr)
    {
        // The labels stay in place for later check boxes until they are set again.
        EnsureLabel_.text = okStr;
        CancelLabel_.text = cancelStr;
    }

    public void DelayCloseCheckBox(int sec)
    {
        // Invoke finds CloseCheckBox by name and calls it after sec seconds, with the int widened
        // to float.
        this.Invoke("CloseCheckBox", sec);
    }

    public void DelayCloseMsgBox(int sec)
    {
        this.Invoke("CloseMsgBox", sec);
    }

    public int GetCheckBoxStatus()
    {
        // Returns 1 only while the check box is active and its label exactly equals a fixed text;
        // any other text or a hidden box gives 0.
        if (CheckBoxGo_.activeSelf && CheckBoxLb_.text == "收到好友对战邀请")
            return 1;
        return 0;
    }
}
