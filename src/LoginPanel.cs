/*
 * Drives the login screen. Awake caches widgets from the scene hierarchy, wires button clicks and
 * registers the "LoginPanel.*" dispatcher events. It then fetches the server list over HTTP, or,
 * for the UC SDK build, first waits for the SDK to return a session id. Once the list is decoded,
 * a saved account starts a gate-server connect and login; without one, the Login form is shown.
 * Network replies come back through the registered events, which swap the Login, Register and
 * EnterGame containers via SwitchUI and update the tip label. Account, password, guest flag and
 * selected server id live on LoginManager, which the message handlers share.
 */
using UnityEngine;
using System.Collections;
using dordetec;
using System;
using System.Collections.Generic;

//-----------------------------------------------
public class LoginPanel : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake so other code can reach the active panel.
    /// </summary>
    public static LoginPanel Instance;
    private GameObject LoginContainer_;
    private UIInput LoginUserName_;
    private UIInput LoginPassWord_;
    private UIButton LoginBtn_Guest;
    private UIButton LoginBtn_Login;

    private GameObject RegisterContainer_;
    private UIInput RegisterUserName_;
    private UIInput RegisterPassWord_;
    private UIInput RegisterConfirmPassWord_;
    private UIButton RegisterBtn_Back;
    private UIButton RegisterBtn_Register;

    private UILabel CurAccountName_;

    private GameObject EnterGameContainer_;
    private UIButton Btn_StartGame;
    private GameObject Btn_SwitchAccount;
    private GameObject Btn_ServerList;
    private UILabel GameVersion_;

    /// <summary>
    /// Set true only when DownLoadServerList finds no saved account; while true, closing the
    /// announcement does not start an automatic gate login.
    /// </summary>
    private bool IsNewAccount_;

    private GameObject ServerInfoContainer_;
    private UILabel CurServer_;
    private UIGrid ServerListGrid_;
    private GameObject Btn_ServerListBack;

    /// <summary>
    /// Items spawned by UpdateServerList, kept so the next rebuild can destroy them before adding
    /// fresh ones.
    /// </summary>
    private List<ServerListItem> ServerList_ = new List<ServerListItem>();

    private GameObject UCSdkContainer_;
    public UIButton UCSdkLoginBtn_;

    //维护公告框实例
    private AnnouncementLogin LoginAnnouncement_;

    //登录提示信息
    private GameObject LoginTip_;
    private UILabel LoginTipText_;

    //是否显示了维护公告 

    private bool IsShowAnnouncement_ = false;

    /// <summary>
    /// Spinner overlay; StartShowConnectStatus and StopShowConnectStatus null-check it, so calls
    /// made before it exists do nothing.
    /// </summary>
    private LoginWaitingPanel WaitingPanel_;

    //-------------------------------------------
    private void Awake()
    {
        Instance = this;

        // Every lookup below uses a fixed child path, so renaming a node in the scene makes
        // FindChild return null and Awake throws on the next access.
        GameObject center_anchor = transform.FindChild("Center_Anchor").gameObject;

        LoginAnnouncement_ = UIGlobal.CreateNew<AnnouncementLogin>(center_anchor);
        // Created hidden and shown later in Awake only when the announcement data asks for it.
        LoginAnnouncement_.gameObject.SetActive(false);

        LoginContainer_ = center_anchor.transform.FindChild("Background/LoginContainer").gameObject;
        LoginUserName_ = LoginContainer_.transform.FindChild("Account/UserName/Input").GetComponent<UIInput>();
        LoginPassWord_ = LoginContainer_.transform.FindChild("Account/Password/Input").GetComponent<UIInput>();
        LoginBtn_Guest = LoginContainer_.transform.FindChild("Btn_Guest").GetComponent<UIButton>();
        LoginBtn_Login = LoginContainer_.transform.FindChild("Btn_Login").GetComponent<UIButton>();

        RegisterContainer_ = center_anchor.transform.FindChild("Background/RegisterContainer").gameObject;
        RegisterUserName_ = RegisterContainer_.transform.FindChild("Account/UserName/Input").GetComponent<UIInput>();
        RegisterPassWord_ = RegisterContainer_.transform.FindChild("Account/Password/Input").GetComponent<UIInput>();
        RegisterConfirmPassWord_ = RegisterContainer_.transform.FindChild("Account/ConfirmPassword/Input").GetComponent<UIInput>();
        RegisterBtn_Back = RegisterContainer_.transform.FindChild("Btn_Back").GetComponent<UIButton>();
        RegisterBtn_Register = RegisterContainer_.transform.FindChild("Btn_Register").GetComponent<UIButton>();

        EnterGameContainer_ = center_anchor.transform.FindChild("Background/EnterGameContainer").gameObject;
        Btn_StartGame = EnterGameContainer_.transform.FindChild("Btn_StartGame").GetComponent<UIButton>();
        Btn_SwitchAccount = EnterGameContainer_.transform.FindChild("Btn_SwitchAccount").gameObject;
        Btn_ServerList = EnterGameContainer_.transform.FindChild("Btn_ServerList").gameObject;
        CurAccountName_ = EnterGameContainer_.transform.FindChild("AccountName/Text").GetComponent<UILabel>();

        // ServerInfoContainer sits inside EnterGameContainer, so hiding EnterGame also hides the
        // server list.
        ServerInfoContainer_ = center_anchor.transform.FindChild("Background/EnterGameContainer/ServerInfoContainer").gameObject;
        CurServer_ = EnterGameContainer_.transform.FindChild("ServerInfoContainer/CurServer/Value").GetComponent<UILabel>();
        ServerListGrid_ = EnterGameContainer_.transform.FindChild("ServerInfoContainer/ServerContainer/ScrollView/Grid").GetComponent<UIGrid>();
        Btn_ServerListBack = EnterGameContainer_.transform.FindChild("ServerInfoContainer/Btn_Back").gameObject;

        LoginTip_ = center_anchor.transform.FindChild("Background/LoginTip").gameObject;
        LoginTipText_ = LoginTip_.transform.FindChild("Text").GetComponent<UILabel>();

        // The version label is a child of the tip node, not of the login form; InitDefaultUserInfo
        // fills it.
        GameVersion_ = LoginTip_.transform.FindChild("GameVersion").GetComponent<UILabel>();


        UCSdkContainer_ = center_anchor.transform.FindChild("Background/UCLoginContainer").gameObject;
        UCSdkLoginBtn_ = UCSdkContainer_.transform.FindChild("LoginBtn").GetComponent<UIButton>();

        // Handlers are assigned rather than added, replacing any earlier onClick on these objects.
        UIEventListener.Get(Btn_StartGame.gameObject).onClick = OnClickBtnStartGame;
        UIEventListener.Get(Btn_SwitchAccount).onClick = OnClickBtnSwitchAccount;
        UIEventListener.Get(Btn_ServerList).onClick = OnClickBtnServerList;
        UIEventListener.Get(Btn_ServerListBack).onClick = OnClickBtnServerListBack;

        UIEventListener.Get(LoginBtn_Login.gameObject).onClick = OnClickLogin_BtnLogin;
        UIEventListener.Get(LoginBtn_Guest.gameObject).onClick = OnClickLogin_BtnGuest;

        UIEventListener.Get(RegisterBtn_Back.gameObject).onClick = OnClickRegister_BtnBack;
        UIEventListener.Get(RegisterBtn_Register.gameObject).onClick = OnClickRegister_BtnRegister;

        UIEventListener.Get(UCSdkLoginBtn_.gameObject).onClick = OnClickUCSdkLoginBtn;

        // CreateNew leaves the panel active, and it stays visible until StopWaiting or
        // UpdateUCSdkUI hides it; its 20-second timeout only runs after StartWaiting.
        WaitingPanel_ = LoginWaitingPanel.CreateNew(center_anchor.gameObject);

        // The inputs are blanked here and refilled from LoginManager by InitDefaultUserInfo, once
        // the list arrives or, for UC, directly below.
        LoginUserName_.value = string.Empty;
        LoginPassWord_.value = string.Empty;

        RegisterUserName_.value = string.Empty;
        RegisterPassWord_.value = string.Empty;
        RegisterConfirmPassWord_.value = string.Empty;

        ServerInfoContainer_.SetActive(false);

        // The state switch is skipped when GameLogic is absent, but LoginManager, Player and
        // SDKManager are used unconditionally afterwards.
        if (GameLogic.Instance != null)
        {
            GameLogic.Instance.SwitchGameState(e_GameState.INIT_GAME);
        }

        LoginManager.Instance.Init();

        //----------------------------------------
        IsShowAnnouncement_ = Player.Instance.AnnouncementDataMgr.IsShowLoginAnnouncement();
        // The same flag goes to DownLoadServerList, which then holds back the automatic gate login
        // until ProcAfterCloseAnnouncementUI runs.
        if (IsShowAnnouncement_)
        {
            LoginAnnouncement_.gameObject.SetActive(true);
            LoginAnnouncement_.UpdateUI();
        }

        // The UC build downloads no list here; UCLoginSucees starts the download after the SDK
        // returns a sid.
        if (SDKManager.Instance.SDK == SDKManager.e_SDK.ANDR_UC)
        {
            InitDefaultUserInfo();
            UpdateUCSdkUI();
        }
        else
        {
            //获取游戏服务器列表
            StartCoroutine(DownLoadServerList(IsShowAnnouncement_));
        }

		//------------------------------------------
        EventDispatcher.AddEventListener("LoginPanel.ProcLoginGASSuccess", ProcLoginGateServerSuccess);
        // These listeners are added after the download coroutine starts, but that coroutine waits
        // one frame first, so all of them are in place before it runs on.
        EventDispatcher.AddEventListener("LoginPanel.ProcAfterCloseAnnouncementUI", ProcAfterCloseAnnouncementUI);
        EventDispatcher.AddEventListener("LoginPanel.ProcLoadCreateRoleScene", ProcLoadCreateRoleScene);
        EventDispatcher.AddEventListener<string>("LoginPanel.ProcShowLoginTip", ProcShowLoginTip);
        EventDispatcher.AddEventListener<e_LoginStatus>("LoginPanel.ProcSwitchUI", ProcSwitchUI);
        EventDispatcher.AddEventListener<bool>("LoginPanel.ProcConnectGateServerFailed", ProcConnectGateServerFailed);
        EventDispatcher.AddEventListener("LoginPanel.ProcRequestLoginGameServerFailed", ProcRequestLoginGameServerFailed);
        EventDispatcher.AddEventListener("LoginPanel.ProcStopWaiting", ProcStopWaiting);
        EventDispatcher.AddEventListener("LoginPanel.ProcAccountNotExist",ProcAccountNotExist);

        //ios pop Appstore need hide change sever function conditionally
        if (RuntimeSetting.IsShowServerList)
        {
            // The server-list button's visibility depends only on RuntimeSetting.IsShowServerList,
            // read once here.
            GameLog.Log("IsShowServerList true");
            Btn_ServerList.SetActive(true);
        }
        else
        {
            Btn_ServerList.SetActive(false);
            GameLog.Log("IsShowServerList false");
        }
    }
	//-------------------------------------------
    void UpdateUCSdkUI()
    {
        // Shows only the UC login container, hides the spinner and the account-name row, then
        // re-enables the SDK button through UCLoginRet.
        WaitingPanel_.gameObject.SetActive(false);

        LoginContainer_.SetActive(false);
        RegisterContainer_.SetActive(false);
        EnterGameContainer_.SetActive(false);
        UCSdkContainer_.SetActive(true);
        CurAccountName_.transform.parent.gameObject.SetActive(false);
        UCLoginRet();
    }

	//-------------------------------------------
    public bool GetIsShowAnnouncement()
    {
        // Lets other code know whether the login announcement was shown at startup.
        return IsShowAnnouncement_;
    }

    void OnClickServerListItem(GameObject go)
    {
        // Clicks on objects without a ServerListItem are ignored; otherwise the label and
        // LoginManager.SelGameServerID switch to that server, which OnClickBtnStartGame then
        // checks.
        ServerListItem item = go.GetComponent<ServerListItem>();
        if (item != null)
        {
            CurServer_.text = item.Data.Name;
            LoginManager.Instance.SelGameServerID = item.Data.ID;
        }

    }//OnClickBtn

//-------------------------------------------
    void OnDestroy()
    {
        // Each AddEventListener in Awake has a matching removal here with the same name, type and
        // handler; adding an event there needs its removal here too.
        EventDispatcher.RemoveEventListener("LoginPanel.ProcLoginGASSuccess", ProcLoginGateServerSuccess);
        EventDispatcher.RemoveEventListener("LoginPanel.ProcAfterCloseAnnouncementUI", ProcAfterCloseAnnouncementUI);
        EventDispatcher.RemoveEventListener("LoginPanel.ProcLoadCreateRoleScene", ProcLoadCreateRoleScene);
        EventDispatcher.RemoveEventListener<string>("LoginPanel.ProcShowLoginTip", ProcShowLoginTip);
        EventDispatcher.RemoveEventListener<e_LoginStatus>("LoginPanel.ProcSwitchUI", ProcSwitchUI);
        EventDispatcher.RemoveEventListener<bool>("LoginPanel.ProcConnectGateServerFailed", ProcConnectGateServerFailed);
        EventDispatcher.RemoveEventListener("LoginPanel.ProcRequestLoginGameServerFailed", ProcRequestLoginGameServerFailed);
        EventDispatcher.RemoveEventListener("LoginPanel.ProcStopWaiting", ProcStopWaiting); 
        EventDispatcher.RemoveEventListener("LoginPanel.ProcAccountNotExist", ProcAccountNotExist);
    }//OnDestroy

    public IEnumerator DownLoadServerList(bool bShowAnnouncement)
    {
        // Waits one frame so that Awake, including its event registration, finishes before the
        // request begins.
        yield return 0;

        string data = string.Empty;
        using (WWW www = new WWW(RuntimeSetting.ServerListUrl))
        {
            yield return www;
            // On a download error the coroutine ends before decoding, so no gate login starts and
            // InitDefaultUserInfo does not run.
            if (!string.IsNullOrEmpty(www.error))
            {
                GameLog.LogError(www.error);
                yield break;
            }

            data = www.text;
        }

        //服务器列表
        LoginManager.Instance.DecodeGateServerInfo(data);
        // UC connects at once, regardless of the announcement. Otherwise a saved account shows its
        // name and connects unless an announcement is up, and no account marks a new account and
        // opens the Login form.
        if (SDKManager.Instance.SDK == SDKManager.e_SDK.ANDR_UC)
        {
            ConnectAndLoginGateServer(false);

        }
        else
        {
            //检测是否保存了之前登陆的账号
            if (!string.IsNullOrEmpty(LoginManager.Instance.AccountName))
            {
                ShowCurAccountName();

                //有“维护公告”则不连接网关(等关掉公告后再判断连接)
                if (!bShowAnnouncement)
                {
                    ConnectAndLoginGateServer(false);
                }

            }
            else
            {
                IsNewAccount_ = true;
                SwitchUI(e_LoginStatus.Login);
            }
        }

        // Runs after every successful branch, so the login inputs show LoginManager's current
        // account and password.
        InitDefaultUserInfo();

    }//StartCoroutine

	//-------------------------------------------
    void ShowCurAccountName()
    {
        // An empty saved name leaves the label's previous text untouched.
        if (!string.IsNullOrEmpty(LoginManager.Instance.AccountName))
        {
            CurAccountName_.text = LoginManager.Instance.AccountName;
        }
    }//ShowCurAccountName

    void ProcAfterCloseAnnouncementUI()
    {
        // Only when the server-list option is hidden does closing drop the gate link and, for a
        // saved account, log in again; with the list shown, closing just hides the announcement.
        LoginAnnouncement_.gameObject.SetActive(false);

        if (!RuntimeSetting.IsShowServerList)
        {
            GameLogic.Instance.DisconnectGateServer();
            if (!IsNewAccount_)
            {
                ConnectAndLoginGateServer(false);
            }
        }
    }//ProcAfterCloseAnnouncementUI

	//-------------------------------------------
    void ConnectAndLoginGateServer(bool isReConnect = false)
    {
        //防止过早点击【开始游戏】
        StartShowConnectStatus();

        //登录网关服务器
        if (isReConnect)
            ProcShowLoginTip("重新连接网关服务器...");
        else
            ProcShowLoginTip("正在连接网关服务器...");

        string url = LoginManager.Instance.GateIp_;
        ushort port = LoginManager.Instance.GatePort_;

        //发送账号信息
        GameLog.Log("登录网关服务器");

        // An open gate link is reused; otherwise the login message is sent from the callback
        // passed to ConnectGateServer. The isReConnect flag only changes the tip text, and every
        // call shown passes false.
        if (GameLogic.Instance.IsGateConnected())
        {
            ProcShowLoginTip("正在登录网关服务器...");
            LoginMsgHandler.SendMsgC2GASLogin();
        }
        else
        {
            GameLogic.Instance.ConnectGateServer(url, port, delegate
                    {
                        ProcShowLoginTip("正在登录网关服务器...");
                        LoginMsgHandler.SendMsgC2GASLogin();
                    });
        }
    }//ConnectAndLoginGateServer

	//-------------------------------------------
    void ProcConnectGateServerFailed(bool isManualDisconnect)
    {
        // A true flag changes nothing; otherwise the tip reports the failure and the Login form
        // returns, which also stops the spinner through SwitchUI.
        if (!isManualDisconnect)
        {
            ProcShowLoginTip("网关服务器连接失败,请稍后再试...");
            SwitchUI(e_LoginStatus.Login);
        }

    }//ProcConnectGateServerFailed

	//-------------------------------------------
    void ProcLoginGateServerSuccess()
    {
        // EnterGame is shown whether or not the selected server id is known, and the tip only
        // reports which; Start Game checks the id again before requesting entry.
        string tipText = "网关服务器登录成功,";


        //检查选中的游戏服务器是否已缓存
        int selectedServerID = LoginManager.Instance.SelGameServerID;
        ServerInfo info = LoginManager.Instance.QueryServerInfo(selectedServerID);
        if (info != null)
        {
            tipText += "游戏服务器分配成功...";
        }
        else
        {
            tipText += "游戏服务器分配失败...";
        }

        ProcShowLoginTip(tipText);
        SwitchUI(e_LoginStatus.EnterGame);

    }//ProcLoginGateServerSuccess

	//-------------------------------------------
    void OnClickBtnStartGame(GameObject go)
    {
        //切换界面
        StartShowConnectStatus();
        // Reconnecting is allowed from this click on, and the flag is set before the login request
        // is sent.
        NetworkManager.Instance.IsAllowReconnect = true;

        //检查选中的游戏服务器是否已缓存
        int selectedServerID = LoginManager.Instance.SelGameServerID;
        ServerInfo info = LoginManager.Instance.QueryServerInfo(selectedServerID);
        if (info != null)
        {
            //请求登录游戏服务器,等待进入游戏
            ProcShowLoginTip("正在向网关请求登录游戏服务器...");
            LoginMsgHandler.Instance.SendC2GASLoginGameServer();
        }
        else
        {
            // An unknown server id stops the spinner; non-UC builds also return to the Login form,
            // while UC stays on EnterGame.
            ProcShowLoginTip("游戏服务器分配失败...");
            StopShowConnectStatus();

            //UC Sdk登录无账号登录选项
            if (SDKManager.Instance.SDK != SDKManager.e_SDK.ANDR_UC)
            {
                SwitchUI(e_LoginStatus.Login);
            }
        }

    }//OnClickBtn
	//-------------------------------------------
    void ProcRequestLoginGameServerFailed()
    {
        // Only stops the spinner and shows a tip; the EnterGame form stays, so the player can
        // press Start again.
        ProcShowLoginTip("请求登录游戏服务器失败(游戏服务器可能已掉线，请稍后再试)...");
        StopShowConnectStatus();
    }

	//-------------------------------------------
    void OnClickBtnSwitchAccount(GameObject go)
    {
        // Drops the game-server link first; UC hands account choice back to the SDK, and other
        // builds return to the Login form.
        GameLogic.Instance.DisconnectGameServer();

        if(SDKManager.Instance.SDK == SDKManager.e_SDK.ANDR_UC)
        {           
            UCGameSdk.login(false, string.Empty);
        }
        else
        {
            StopShowConnectStatus();
            SwitchUI(e_LoginStatus.Login);
        }

    }//OnClickBtnSwitchAccount

	//-------------------------------------------
    void OnClickBtnServerList(GameObject go)
    {
        // Toggles the list; each opening rebuilds it through UpdateServerList.
        if (ServerInfoContainer_.gameObject.activeSelf)
        {
            ServerInfoContainer_.gameObject.SetActive(false);
        }
        else
        {
            ServerInfoContainer_.gameObject.SetActive(true);
            UpdateServerList();
        }
    }//OnClickBtnServerList

    void OnClickBtnServerListBack(GameObject go)
    {
        ServerInfoContainer_.gameObject.SetActive(false);
    }//OnClickBtnServerListBack

	//-------------------------------------------
	#region 连接指示条状态
    void StartShowConnectStatus()
    {
        if(WaitingPanel_ != null)
        {
            WaitingPanel_.StartWaiting();
        }
    }//ShowConnectStatus

	//-------------------------------------------
    void ProcStopWaiting()
    {
        StopShowConnectStatus();
    }//StopWaiting

    void StopShowConnectStatus()
    {
        if (WaitingPanel_ != null)
        {
            WaitingPanel_.StopWaiting();
        }
    }//StopShowConnectStatus
	#endregion
	//-------------------------------------------
    void InitDefaultUserInfo()
    {
        // Called after a successful list download and, in the UC build, directly from Awake before
        // any sid exists.
        GameVersion_.text = GameVersion.Instance.GetGameVersion();

        LoginUserName_.value = LoginManager.Instance.AccountName;
        LoginPassWord_.value = LoginManager.Instance.Password;
    }//InitDefaultUserInfo

	//-------------------------------------------
    void UpdateServerList()
    {
        //clear ui
        for (int i = 0; i < ServerList_.Count; i++)
        {
            // DestroyImmediate removes the old items at once rather than at frame end, so the
            // rebuilt grid holds only the new ones.
            ServerListItem item = ServerList_[i];
            DestroyImmediate(item.gameObject);
        }
        ServerList_.Clear();

        //update cur server
        ServerInfo curServerInfo = LoginManager.Instance.GetDefaultServer();
        // Every rebuild resets the selection to the default server, replacing any earlier click;
        // with no default, the previous SelGameServerID stays and the label asks the player to
        // choose.
        if (curServerInfo != null)
        {
            LoginManager.Instance.SelGameServerID = curServerInfo.ID;
        }

        if (curServerInfo == null)
        {
            CurServer_.text = "请选择...";
        }
        else
        {
            CurServer_.text = curServerInfo.Name;
        }

        //update list
        List<ServerInfo> serverList = LoginManager.Instance.GetServerList();

        GameObject itemPrefab = UIGlobal.GetUITemplate("ServerListItem");
        for (int i = 0; i < serverList.Count; ++i)
        {
            GameObject goServerItem = NGUITools.AddChild(ServerListGrid_.gameObject, itemPrefab);
            // Each item keeps its ServerInfo, which OnClickServerListItem reads back on click.
            ServerListItem item = goServerItem.AddComponent<ServerListItem>();

            UIEventListener.Get(item.gameObject).onClick = OnClickServerListItem;

            item.UpdateUI(serverList[i]);
            ServerList_.Add(item);
        }

        // Asks UIGrid to lay out the new children on its next update.
        ServerListGrid_.repositionNow = true;

    }//UpdateServerList

	//-------------------------------------------
    void Start()
    {

    }//Start

	//-------------------------------------------
    void Update()
    {

    }//Update

	//-------------------------------------------
	#region 界面切换处理
    void ProcSwitchUI(e_LoginStatus status)
    {
        SwitchUI(status);
    }

	//-------------------------------------------
    void SwitchUI(e_LoginStatus status)
    {
        // Every switch stops the spinner first; y = -363 places whichever container is shown at
        // the same local spot.
        StopShowConnectStatus();
        float y = -363;
        switch (status)
        {
            case e_LoginStatus.Login:
                {
                    LoginContainer_.gameObject.SetActive(true);
                    LoginContainer_.transform.localPosition = new Vector3(0.0f, y, 0.0f);

                    RegisterContainer_.gameObject.SetActive(false);
                    EnterGameContainer_.gameObject.SetActive(false);
                    ServerInfoContainer_.gameObject.SetActive(false);
                    UCSdkContainer_.gameObject.SetActive(false);

                    if (SDKManager.Instance.SDK == SDKManager.e_SDK.ANDR_UC)
                    {
                        // UpdateUCSdkUI runs after the Login container was shown and hides it
                        // again, so UC players only see the SDK button.
                        UpdateUCSdkUI();
                    }

                    ShowCurAccountName();
                    break;
                }
            case e_LoginStatus.Register:
                {
                    LoginContainer_.gameObject.SetActive(false);

                    RegisterContainer_.gameObject.SetActive(true);
                    RegisterContainer_.transform.localPosition = new Vector3(0.0f, y, 0.0f);
                    EnterGameContainer_.gameObject.SetActive(false);
                    ServerInfoContainer_.gameObject.SetActive(false);
                    UCSdkContainer_.gameObject.SetActive(false);
                    break;
                }
            case e_LoginStatus.EnterGame:
                {
                    LoginContainer_.gameObject.SetActive(false);

                    RegisterContainer_.gameObject.SetActive(false);

                    EnterGameContainer_.gameObject.SetActive(true);
                    EnterGameContainer_.transform.localPosition = new Vector3(0.0f, y, 0.0f);
                    ServerInfoContainer_.gameObject.SetActive(false);
                    UCSdkContainer_.gameObject.SetActive(false);
                    ShowCurAccountName();
                    break;
                }
        }
    }//SwitchUI
	#endregion
	
	//-------------------------------------------
	#region 登录处理
    void OnClickLogin_BtnGuest(GameObject go)
    {

        // Guest login clears the stored account and password and sets IsGuest, then sends the same
        // gate login as a normal account, over an existing link or after connecting.
        StartShowConnectStatus();

        ProcShowLoginTip("游客登录...");
        UIGlobal.PlayUISound("button", false);

        LoginManager.Instance.AccountName = string.Empty;
        LoginManager.Instance.Password = string.Empty;
        LoginManager.Instance.IsGuest = true;

        string url = LoginManager.Instance.GateIp_;
        ushort port = LoginManager.Instance.GatePort_;

        if (GameLogic.Instance.IsGateConnected())
        {
            LoginMsgHandler.SendMsgC2GASLogin();
        }
        else
        {
            GameLogic.Instance.ConnectGateServer(url, port,
                delegate()
                {
                    LoginMsgHandler.SendMsgC2GASLogin();
                });
        }


    }//OnClickLoginLobby_BtnLogin

	//-------------------------------------------
    void OnClickLogin_BtnLogin(GameObject go)
    {
        // Drops any game-server link before validating. An empty trimmed field stops with a tip;
        // otherwise the trimmed values become LoginManager's credentials.
        GameLogic.Instance.DisconnectGameServer();

        UIGlobal.PlayUISound("button", false);

        string account = LoginUserName_.value.Trim();
        string password = LoginPassWord_.value.Trim();

        if (String.IsNullOrEmpty(account))
        {
            ProcShowLoginTip("请输入帐号");
            return;
        }
        if (String.IsNullOrEmpty(password))
        {
            ProcShowLoginTip("请输入密码");
            return;
        }

        LoginManager.Instance.AccountName = account;
        LoginManager.Instance.Password = password;
        LoginManager.Instance.IsGuest = false;

        ConnectAndLoginGateServer(false);

    }//OnClickLoginLobby_BtnLogin

    //-------------------------------------------
    void ProcAccountNotExist()
    {
        // Runs when the gate reports an unknown account: opens Register in register mode and
        // copies the name and password, leaving the confirm field for the player.
        StopShowConnectStatus();
        SwitchUI(e_LoginStatus.Register);
        LoginManager.Instance.SetIsRegister(true);
        RegisterUserName_.value = LoginUserName_.value;
        RegisterPassWord_.value = LoginPassWord_.value;
    }
	//-------------------------------------------
    void OnClickRegister_BtnBack(GameObject go)
    {
        SwitchUI(e_LoginStatus.Login);
    }

	//-------------------------------------------
    void OnClickRegister_BtnRegister(GameObject go)
    {

        // Tips appear only in register mode, so outside it an empty field returns silently; a
        // password mismatch always clears the confirm field.
        string account = RegisterUserName_.value.Trim();
        string password = RegisterPassWord_.value.Trim();
        string confirmPassword = RegisterConfirmPassWord_.value.Trim();

        if (String.IsNullOrEmpty(account))
        {
            if(LoginManager.Instance.IsRegister())
            {
                ProcShowLoginTip("请输入帐号.");
            }           
            return;
        }

        if (String.IsNullOrEmpty(password))
        {
            if(LoginManager.Instance.IsRegister())
            {
                ProcShowLoginTip("请输入密码.");
            }          
            return;
        }

        if (password != confirmPassword)
        {
            if(LoginManager.Instance.IsRegister())
            {
                ProcShowLoginTip("两次密码输入不一致.");
            }
            
            RegisterConfirmPassWord_.value = String.Empty;
            return;
        }

        LoginManager.Instance.AccountName = account;
        LoginManager.Instance.Password = password;

        // Copies the values into the login fields so that Back shows the registered credentials.
        LoginUserName_.value = account;
        LoginPassWord_.value = password;

        string url = LoginManager.Instance.GateIp_;
        ushort port = LoginManager.Instance.GatePort_;

        StartShowConnectStatus();
        if (GameLogic.Instance.IsGateConnected())
        {
            // The register message carries the register-mode flag as read at send time.
            LoginMsgHandler.Instance.SendRegisterMsg(LoginManager.Instance.IsRegister());
        }
        else
        {
            GameLogic.Instance.ConnectGateServer(url, port,
                delegate()
                {
                    GameLog.LogError("链接网关并注册!");
                    LoginMsgHandler.Instance.SendRegisterMsg(LoginManager.Instance.IsRegister());
                });

        }
    }//OnClckRegister_BtnRegister

    //-------------------------------------------
    void OnClickUCSdkLoginBtn(GameObject go)
    {
        // The SDK answers through UCLoginSucees; the button stays disabled until UCLoginRet
        // re-enables it.
        ProcShowLoginTip("获取UC sid中...");
        UCGameSdk.login(false, string.Empty);
        UCSdkLoginBtn_.isEnabled = false;
        UCSdkLoginBtn_.gameObject.SetActive(false);
        UCSdkLoginBtn_.gameObject.SetActive(true);
    }
	#endregion

	//-------------------------------------------
    void ProcShowLoginTip(string text)
    {
        // All status text goes through this one label, and each call replaces the last.
        LoginTipText_.text = text;
    }//ProcLogin

	//-------------------------------------------
    public void ProcLoadCreateRoleScene()
    {
        // The game state is switched before the CreateRole scene loads.
        GameLogic.Instance.SwitchGameState(e_GameState.CREATROLE);
        Application.LoadLevel("CreateRole");
    }//ProcLoadCreateRoleScene

	//-------------------------------------------
    //UC Sdk接口回调
    public void UCLoginSucees(string sid)
    {
        // Stores the sid on LoginManager, then downloads the list; in the UC branch the coroutine
        // connects to the gate right after decoding.
        ProcShowLoginTip("获取UC sid成功: " + sid);
        LoginManager.Instance.Sid = sid;
        StartCoroutine(DownLoadServerList(IsShowAnnouncement_));
    }//UCLoginSucees

    //UC Sdk接口回调
    public void UCLoginRet()
    {
        // Re-enables the button that OnClickUCSdkLoginBtn disabled; UpdateUCSdkUI also calls this.
        UCSdkLoginBtn_.isEnabled = true;
        UCSdkLoginBtn_.gameObject.SetActive(false);
        UCSdkLoginBtn_.gameObject.SetActive(true);
    }

}//class
