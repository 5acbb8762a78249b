/*
 * Drives the client's login against the gateway server: it builds and sends the login, register
 * and game-server-login requests, and decodes the gateway's replies. Request fields come from
 * LoginManager and SDKManager state. A successful gateway login stores the OID and key on Player,
 * and SendC2GASLoginGameServer later sends them back. The game-server-login reply then connects to
 * the default server and drops the gateway connection. Failures appear as login panel tips and
 * events.
 */
using UnityEngine;
using ProtoBuf;
using pb;
using dordetec;
using System.IO;
using System;

public class LoginMsgHandler
{
    // 单件模式
    public static readonly LoginMsgHandler Instance = new LoginMsgHandler();
    public LoginMsgHandler()
    {
    }
    
    //处理消息
    #region 消息发送
    public static void SendMsgC2GASLogin()
    {
        LoginManager mgr = LoginManager.Instance;
        C2GASLogin msg = new C2GASLogin();
        msg.UDID = mgr.UDID;
        SDKManager.e_SDK sdk = SDKManager.Instance.SDK;
        // Only the ANDR_UC SDK maps to PlatformType.UC; every other SDK is reported as IOS.
        if (sdk == SDKManager.e_SDK.ANDR_UC)
        {
            msg.Platform = PlatformType.UC;
        }
        else
        {
            msg.Platform = PlatformType.IOS;
        }
        msg.PlatformSID = mgr.Sid;
        msg.AccountName = mgr.AccountName;
        msg.Password = mgr.Password;
        msg.Version = RuntimeSetting.GameVersion;

        GameLogic.Instance.SendToGAS(10002, msg);
    }

    // 游戏服务器推送回包
    //请求验证  软件、机器等，版本信息不一样，直接返回登陆失败
    public void OnGAS2CLoginRet(int pid, byte[] msgBuf, int msgSize)
    {
        Debug.Log("==>> OnGAS2CLoginRet");
    
        Stream stream = new MemoryStream(msgBuf);
        // ProtoBuf反序列化。
        GAS2CLoginRet msg = Serializer.Deserialize<GAS2CLoginRet>(stream);
        // The OID and key are stored before LoginManager is notified, so code reached from
        // OnLoginGateServerSuccess can already read them from Player. The return skips every
        // failure event below.
        if(msg.Ret == GAS2CLoginRet.ResultInfo.LOGIN_SUCCESS)
        {
            Player.Instance.SetLoginInfo(msg.OID, msg.Key);

            GameLog.Log("登录网关成功");
            Player.Instance.SetLoginInfo(msg.OID, msg.Key);
            LoginManager.Instance.OnLoginGateServerSuccess(msg);
            return;
        }
        // Only four results get a tip here. Any other result, such as LOGIN_AccountNotExist,
        // passes through this switch with no tip.
        switch (msg.Ret)
        {
            case GAS2CLoginRet.ResultInfo.LOGIN_PWD_ERR:
                {
                    // A password error with an empty account name gets the bound-guest tip, which
                    // asks the user to log in with an account; otherwise it gets the wrong
                    // account/password tip.
                    if (string.IsNullOrEmpty(LoginManager.Instance.AccountName))
                        EventDispatcher.TriggerEvent<string>("LoginPanel.ProcShowLoginTip", "已绑定游客请使用帐号登录.");
                    else
                        EventDispatcher.TriggerEvent<string>("LoginPanel.ProcShowLoginTip", "帐号/密码错误.");
                    break;
                }
            case GAS2CLoginRet.ResultInfo.LOGIN_FAIL:
                {
                    EventDispatcher.TriggerEvent<string>("LoginPanel.ProcShowLoginTip", "登录网关失败.");
                    break;
                }
            case GAS2CLoginRet.ResultInfo.LOGIN_UC_FAIL:
                {
                    EventDispatcher.TriggerEvent<string>("LoginPanel.ProcShowLoginTip", "接入UCSDK，登录网关失败.");
                    break;
                }
            case GAS2CLoginRet.ResultInfo.LOGIN_VersionMismatch:
                {
                    EventDispatcher.TriggerEvent<string>("LoginPanel.ProcShowLoginTip", "版本比匹配.");
                    //提示用户去下下载新版本
                    CallDownLoadNewVersionGame();
                    break;
                }
        }

        // Every non-success result reaches these two events, including results the switch ignores.
        // The raw message goes to AuthAccount.AuthFailed and the panel switches back to the login
        // view.
        EventDispatcher.TriggerEvent<pb.GAS2CLoginRet>("AuthAccount.AuthFailed", msg);
        EventDispatcher.TriggerEvent<e_LoginStatus>("LoginPanel.ProcSwitchUI", e_LoginStatus.Login);

        // An unknown account additionally gets the account-not-exist event and a register tip, and
        // these fire after the switch back to the login view.
        if (msg.Ret == GAS2CLoginRet.ResultInfo.LOGIN_AccountNotExist)
        {
            EventDispatcher.TriggerEvent("LoginPanel.ProcAccountNotExist");
            EventDispatcher.TriggerEvent<string>("LoginPanel.ProcShowLoginTip", "注册");
        }
    }

    /// <summary>
    /// Opens the current SDK's update URL from the version-check data and then quits. SDKs other
    /// than UC Android and Apple iOS only log an error, but the app still quits.
    /// </summary>
    public void CallDownLoadNewVersionGame()
    {
        SDKManager.e_SDK sdk = SDKManager.Instance.SDK;
        switch(sdk)
        {
            case SDKManager.e_SDK.ANDR_UC:
            {
                Application.OpenURL(GameVersion.Instance.VersionCheckData_.UC_URL);
                break;
            }
            case SDKManager.e_SDK.IOS_APPLE:
            {
                Application.OpenURL(GameVersion.Instance.VersionCheckData_.iOSURL);
                break;
            }
            default:
                GameLog.LogError("没找处理该渠道的更新地址, SDK: " + SDKManager.Instance.SDK.ToString());
                break;
        }
        Application.Quit();
    }


    /// <summary>
    /// Tips appear only when LoginManager.IsRegister() is true. The account is saved only on
    /// REG_SUCCESS and BIND_SUCCESS, and results outside the four cases do nothing beyond ending
    /// the waiting state.
    /// </summary>
    public void OnGAS2CRegisterRet(int pid, byte[] msgBuf, int msgSize)
    {
        GameLog.Log("==>> OnGAS2CRegisterRet ");
        Stream stream = new MemoryStream(msgBuf);
        // ProtoBuf反序列化。
        GAS2CRegisterAccountRet msg = Serializer.Deserialize<GAS2CRegisterAccountRet>(stream);

        // 停止登陆等待状态，允许界面输入
        EventDispatcher.TriggerEvent("LoginPanel.ProcStopWaiting");
        switch (msg.Ret)
        {
            case GAS2CRegisterAccountRet.RegisterRet.REG_SUCCESS:
                {
                    if (LoginManager.Instance.IsRegister())
                    {
                        EventDispatcher.TriggerEvent<string>("LoginPanel.ProcShowLoginTip", "注册成功.");
                    }
                    LoginManager.Instance.SaveLastAccount();

                    //转换到登陆界面，用户重新登陆
                    EventDispatcher.TriggerEvent<e_LoginStatus>("LoginPanel.ProcSwitchUI", e_LoginStatus.Login);
                    break;
                }
            case GAS2CRegisterAccountRet.RegisterRet.ALREADY_EXISTS:
                {
                    if(LoginManager.Instance.IsRegister())
                     EventDispatcher.TriggerEvent<string>("LoginPanel.ProcShowLoginTip", "帐号已经存在.");
                    break;
                }
            case GAS2CRegisterAccountRet.RegisterRet.BIND_SUCCESS:
                {
                    LoginManager.Instance.SaveLastAccount();
                    break;
                }
            case GAS2CRegisterAccountRet.RegisterRet.FAIL_ERR:
                {
                    if (LoginManager.Instance.IsRegister())
                    {
                        EventDispatcher.TriggerEvent<string>("LoginPanel.ProcShowLoginTip", "未知错误.");
                    }
                    break;
                }
        }
    }
    
    // 请求登陆游戏服务器
    public void OnGAS2CLoginGameServerRet(int pid, byte[] msgBuf, int msgSize)
    {
        Stream stream = new MemoryStream(msgBuf);
        // ProtoBuf反序列化。
        GAS2CLoginGameServerRet msg = Serializer.Deserialize<GAS2CLoginGameServerRet>(stream);
        if(!msg.IsSuccess)
        {
            // 弹出提示，刷新网络
            EventDispatcher.TriggerEvent("LoginPanel.ProcRequestLoginGameServerFailed");
            GameLog.LogError("请求登陆游戏服务器失败！");
        }
        else
        {
            // The target is the default server chosen in LoginManager, not anything carried in the
            // reply.
            ServerInfo serverInfo = LoginManager.Instance.GetDefaultServer();
            // With no default server, this logs and returns before anything is saved or the
            // gateway is dropped.
            if (null == serverInfo)
            {
                GameLog.LogError("默认游戏服务器地址数据异常");
                return;
            }
            else
            {
                string szServerIP = serverInfo.Addr;
                ushort serverPort = serverInfo.Port;
                // The account and server are saved before the connection is started.
                LoginManager.Instance.SaveLastAccount();
                LoginManager.Instance.SaveLastLoginServer();
                // When a role must be created, no callback is passed and the create-role scene
                // loads. Otherwise ConnectGameServer is given a callback that sends C2GSLogin with
                // false, empty strings and zero.
                if (msg.IsNeedCreateRole)
                {
                    //需要创建角色, 然后跳转到创建角色界面
                    EventDispatcher.TriggerEvent("LoginPanel.ProcLoadCreateRoleScene");
                    GameLogic.Instance.ConnectGameServer(szServerIP, serverPort, null);
                }
                else
                {
                    GameLogic.Instance.ConnectGameServer(szServerIP, serverPort, delegate()
                        {
                            Player.Instance.SendMsg_C2GSLogin(false, string.Empty, 0, string.Empty);
                        }
                    );
                }
                //这里断开网关
                GameLogic.Instance.DisconnectGateServer();

            }
           
        }
    }

    // <GAS2CServerList>游戏服务器列表
    public void OnGAS2CServerList(int pid, byte[] msgBuf, int msgSize)
    {
        Stream stream = new MemoryStream(msgBuf);
        // ProtoBuf反序列化。
        GAS2CServerList msg = Serializer.Deserialize<GAS2CServerList>(stream);
        // An empty server list is ignored, so UpdateServerList is not called and LoginManager
        // keeps whatever list it had.
        if(msg.ServerList.Count <= 0)
        {
            return;
        }
        LoginManager.Instance.UpdateServerList(msg.ServerList);
    }

    //重连反馈
    public void OnGAS2CReconnectRet(int pid, byte[] msgBuf, int msgSize)
    {
        Stream stream = new MemoryStream(msgBuf);
        // ProtoBuf反序列化。
        GAS2CReconnectRet msg = Serializer.Deserialize<GAS2CReconnectRet>(stream);
        // Only a negative Err counts as failure here; zero and positive values do nothing.
        if (msg.Err < 0)
        {
            GameLog.LogError("OnGAS2CReconnectRet 失败");
            GameLogic.Instance.OnReLoginAtCurrentUI();
            return;
        }

    }
    #endregion


    /// <summary>
    /// isRegister true sends a plain registration. False sets IsBindAcount so the request asks to
    /// bind the UDID to the given account name and password. It is sent under id 10009.
    /// </summary>
    public void SendRegisterMsg(bool isRegister)
    {
        C2GASRegisterAccount msg = new C2GASRegisterAccount();
        msg.AccountName = LoginManager.Instance.AccountName;
        msg.Password = LoginManager.Instance.Password;
        SDKManager.e_SDK sdk = SDKManager.Instance.SDK;
        if (sdk == SDKManager.e_SDK.ANDR_UC)
        {
            msg.Platform = PlatformType.UC;
        }
        else
        {
            msg.Platform = PlatformType.IOS;
        }
        msg.UDID = LoginManager.Instance.UDID;
        //绑定游客，应发提供使用udid
        msg.IsBindAcount = !isRegister;
        GameLogic.Instance.SendToGAS(10009, msg);
    }

    //登录游戏服务器
    public void SendC2GASLoginGameServer()
    {
        ServerInfo serverInfo = LoginManager.Instance.GetDefaultServer();
        if (null == serverInfo)
        {
            GameLog.LogError("没有选择服务器!!!");
            return;
        }

        C2GASLoginGameServer msg = new C2GASLoginGameServer();
        msg.Key = Player.Instance.GetKey();
        msg.OID = Player.Instance.GetOID();
        msg.ServerID = serverInfo.ID;
        msg.ServerIP = serverInfo.Addr;
        msg.ServerPort = serverInfo.Port;

        bool SendResult = GameLogic.Instance.SendToGAS(10011, msg);
        // Only a failed send triggers relogin here; a rejection from the server is handled in
        // OnGAS2CLoginGameServerRet.
        if (!SendResult)
        {
            GameLogic.Instance.OnReLoginAtCurrentUI();
        }
    }
}
