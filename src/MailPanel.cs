/*
 * Shows the player's mail as a scrolling list and handles clicks on each row. MailPanel fetches
 * every mail from the player's mail manager, sorts it with MailDataComparer and adds one
 * MailListItem per mail, passing the MailData as the item's first argument. Opening a row marks
 * unread mail read, tells the server, raises the home tip and "MailPanel.ProcUpdateUI" events, and
 * opens MailReadPanel with the same MailData. The list event makes the panel re-add its rows
 * without a full reset.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using pb;
using dordetec;

// 邮件里的单个条目
public class MailListItem : sjScrollViewListItem
{
    UISprite TitleSprite_;
    UILabel Title_;
    UILabel SenderName_;
    UILabel SendDate_;
    GameObject ReadFlag_;
    GameObject Btn_Delete;
    MailData Data_;

    // Use this for initialization
    void Awake()
    {
        TitleSprite_ = transform.FindChild("Title").GetComponent<UISprite>();
        Title_ = transform.FindChild("Title/Text").GetComponent<UILabel>();
        SenderName_ = transform.FindChild("Sender/Name").GetComponent<UILabel>();
        SendDate_ = transform.FindChild("SendDate").GetComponent<UILabel>();
        Btn_Delete = transform.FindChild("Btn_Delete").gameObject;
        ReadFlag_ = transform.FindChild("ReadFlag").gameObject;
        UIEventListener.Get(gameObject).onClick = OnClickListItem;
        UIEventListener.Get(Btn_Delete).onClick = OnClickBtnDelete;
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
    /// Treats curTick as seconds since 1970-01-01 and adds 28800 seconds. The result is multiplied
    /// by 10,000,000 to get DateTime's 100-nanosecond ticks and offset from the 1970 base. Only
    /// year, month and day reach format string 1094. Example: 57600 becomes 86400 seconds, exactly
    /// one day, giving 1970, 1, 2. A result outside DateTime's range makes the constructor throw.
    /// </summary>
    public string GetDate(long curTick)
    {
        // 1970年 01月 01日 00时 00分 00秒
        DateTime timeBase = new DateTime(1970, 1, 1, 0, 0, 0, 0);
        DateTime sendTime = new DateTime((curTick + 28800L) * 10000000L + timeBase.Ticks);
        
        return string.Format(
            EnvVariablesMgr.Instance.GetGameString(1094),
            sendTime.Year,
            sendTime.Month,
            sendTime.Day);
    }

    /// <summary>
    /// args[0] must be a MailData, which MailPanel passes first to Add; it is kept in Data_ for the
    /// click handlers.
    /// </summary>
    public override void UpdateUI(params object[] args)
    {
        Data_ = (MailData)args[0];

        Title_.text = Data_.GetTopic();

        SenderName_.text = Data_.GetSenderName();

        SendDate_.text = GetDate(Data_.GetSendTick());

        // Deletable mail gets the first sprite, hides ReadFlag_ and shows the delete button; other
        // mail gets the reverse, so the two objects are never visible together.
        if (Data_.IsCanDelete())
        {
            TitleSprite_.spriteName = "frame_yiduyoujian";
            ReadFlag_.SetActive(false);
            Btn_Delete.SetActive(true);
        }
        else
        {
            TitleSprite_.spriteName = "frame_weiduyoujian";
            ReadFlag_.SetActive(true);
            Btn_Delete.SetActive(false);
        }
    }

    void OnClickListItem(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01", false);

        // Mail already read skips the server call and events and only opens the reader. The flag
        // is set before the events fire, so handlers reading this object see it as read.
        if (!Data_.IsRead())
        {
            Data_.SetReadFlag(true);

            Player.Instance.SendMsg_ReadMail(Data_.GetOID());
            dordetec.EventDispatcher.TriggerEvent("HomeUI.ProcUpdateNewMailTipState");
            dordetec.EventDispatcher.TriggerEvent("MailPanel.ProcUpdateUI");
        }

        // MailReadPanel reads this MailData from its args[0].
        UIManager.OnShowWindow<MailReadPanel>(UIWindowShowMode.DoNothing_SecondWindow, Data_);
    }
    void OnClickBtnDelete(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01", false);

        // Only the request is sent; the row stays until something refreshes the list.
        Player.Instance.SendMsg_DeleteMail(C2GSDeleteMail.DELETETYPE.DELETE_CUR, 
            (MAILTYPE)Data_.GetMailType(),
            Data_.GetOID());
    }
	
}









// 邮件列表面板
public class MailPanel : UIPanelBehaviour
{
    GameObject CenterAnchor_;
    GameObject Btn_Close;

    // 滚动区域
    GameObject Container_;
    /// <summary>
    /// Created on Container_ in OnAwake and refilled by UpdateUI.
    /// </summary>
    sjScrollView ScrollView_;


    protected override void OnAwake()
    {
        CenterAnchor_ = transform.FindChild("Center_Anchor").gameObject;

        // 滚动区域
        Container_ = CenterAnchor_.transform.FindChild("Background/Container").gameObject;
        ScrollView_ = UIGlobal.CreateNew<sjScrollView>(Container_);
        ScrollView_.InitVSpace(20);

        Btn_Close = CenterAnchor_.transform.FindChild("Background/Btn_Close").gameObject;
        UIEventListener.Get(Btn_Close).onClick = OnClickBtnClose;

        GuideButtonManager.Instance.AddBtn(e_GuideButtonType.ToHomeUI_MailPanel, Btn_Close);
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
        UpdateUI(true);
    }

	/// <summary>
	/// With bReset true (on show) the view is cleared before rows are added. With false (on the
	/// refresh event) the same Add loop is wrapped in ResetForUpdateCurListData and
	/// UpdateCurListItemData. Either way every mail is added once, in sorted order.
	/// </summary>
	public void UpdateUI(bool bReset)
    {
        List<MailData> dataList = Player.Instance.MailDataMgr.GetMailDataList(MAILTYPE.ALL);

        // Sort reorders the list the manager returned in place.
        dataList.Sort(new MailDataComparer());

        if (bReset)
        {
            ScrollView_.Reset();
            for (int i = 0; i < dataList.Count; i++ )
            {
                ScrollView_.Add<MailListItem>(dataList[i],null,null,null,null);
            }
        }
        else
        {
            ScrollView_.ResetForUpdateCurListData();
            for (int i = 0; i < dataList.Count; i++)
            {
                ScrollView_.Add<MailListItem>(dataList[i], null, null, null, null);
            }

            ScrollView_.UpdateCurListItemData();
        }
    }

    protected override void OnReShow()
    {

    }

    protected override void OnClose()
    {

    }

    /// <summary>
    /// This name must match the string MailListItem raises, or clicking a row will not refresh this
    /// list.
    /// </summary>
    protected override void OnRegEvent()
    {
        dordetec.EventDispatcher.AddEventListener(
                "MailPanel.ProcUpdateUI",
                ProcUpdateUI);
    }

    protected override void OnUnregEvent()
    {
        dordetec.EventDispatcher.RemoveEventListener(
                "MailPanel.ProcUpdateUI",
                ProcUpdateUI);
    }

    void OnClickBtnClose(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01", false);

        UIManager.OnCloseWindow<MailPanel>();
    }

    void ProcUpdateUI()
    {
        UpdateUI(false);
    }
}
