/*
 * Keeps the login session state: device id, account, password, gate server address, the server
 * list and the chosen game server, loaded from and saved to LocalStorage. Network replies come in
 * through DecodeGateServerInfo, OnLoginGateServerSuccess, UpdateServerList and OnLoginGSSuccess.
 * These update the fields and raise named events through the dispatcher for the UI. AccountAuth is
 * a smaller holder that reads and writes the same storage keys.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using pb;
using LitJson;

/// <summary>
/// Init and SaveAccountInfo round-trip the UDID, AccountName, Password and LastLoginSID keys, the
/// same keys LoginManager uses.
/// </summary>
public class AccountAuth
{
    string AccountName_;
    string Password_;
    string UDID_;
    string Platform_;

    int GameServerID_;
    string GameServerIP_;
    ushort GameServerPort_;


    public int GameServerID
    {
        get { return GameServerID_; }
        set { GameServerID_ = value; }
    }

    public string GameServerIP
    {
        get { return GameServerIP_; }
        set { GameServerIP_ = value; }
    }

    public ushort GameServerPort
    {
        get { return GameServerPort_; }
        set { GameServerPort_ = value; }
    }

    public string UDID
    {
        get { return UDID_; }
        set { UDID_ = value; }
    }

    public string AccountName
    {
        get { return AccountName_; }
        set { AccountName_ = value; }
    }

    public string Password
    {
        get { return Password_; }
        set { Password_ = value; }
    }

    public string Platform
    {
        get { return Platform_; }
    }


    public void Init()
    {
        UDID = LocalStorage.Instance.LoadRecord("UDID");
        // The password is read and written with the extra true argument in both places, so the two
        // calls must stay paired.
        Password = LocalStorage.Instance.LoadRecord("Password",true);
        GameServerID = LocalStorage.Instance.GetValue("LastLoginSID");
        AccountName = LocalStorage.Instance.LoadRecord("AccountName");
        // Platform has no setter and is filled only here.
        Platform_ = SystemInfo.operatingSystem;
    }

    public void SaveAccountInfo()
    {
        LocalStorage.Instance.SaveRecord("UDID", UDID);
        LocalStorage.Instance.SaveRecord("AccountName", AccountName);
        LocalStorage.Instance.SaveRecord("Password",Password,true);
        LocalStorage.Instance.SaveRecord("LastLoginSID", GameServerID.ToString());
    }
}

public class LoginManager
{
    //变量声明
    bool IsInit_ = false;
    public bool IsNeedCreateRole_;
    bool IsRegister_ = true;
    bool IsLogined_;
    string AccountName_;
    string Password_;
    string UDID_;
    string Platform_;
    bool IsGuest_;
    string RegisterAccount_;
    string RegisterPwd_;
    public string Sid = string.Empty;
    /// <summary>
    /// GateIp_ and GatePort_ are filled by DecodeGateServerInfo.
    /// </summary>
    public ushort GatePort_;
    public string GateIp_ = string.Empty;
    public bool HasProcConnnectGameServerSuccess;

    List<ServerInfo> ServerInfoList_ = new List<ServerInfo>();
    
    /// <summary>
    /// SelGameServerID_ is the server chosen now. LastGameServerID_ becomes that choice only when
    /// SaveLastAccount runs.
    /// </summary>
    int SelGameServerID_;
    int LastGameServerID_;


    /**
     * 单例
     */
    public static LoginManager Instance = new LoginManager();


    /**
     * 是否已登录
     */
    public bool IsLogined
    {
        get { return IsLogined_; }
    }

    /**
     * 是否是游客
     */
    public bool IsGuest
    {
        get
        {
            // A non-empty account name always wins, so the guest flag only matters when no account
            // is stored.
            if (!String.IsNullOrEmpty(AccountName_))
            {
                return false;
            }
            return IsGuest_;
        }
        set { IsGuest_ = value; }
    }

    /**
     * 设备标识
     */
    public string UDID
    {
        get { return UDID_; }
        // Trim throws on null, so these setters reject null; Init writes the fields directly and
        // skips the trimming.
        set { UDID_ = value.Trim(); }
    }

    /**
     * 获得登录账号
     */
    public string AccountName
    {
        get { return AccountName_; }
        set { AccountName_ = value.Trim(); }
    }

    /**
     * 获得认证密码
     */
    public string Password
    {
        get { return Password_; }
        set { Password_ = value.Trim(); }
    }

    /**
     * 获取平台
     */
    public string Platform
    {
        get { return Platform_; }
    }

    /**
     * 设置服务器id
     */
    public int SelGameServerID
    {
        get { return SelGameServerID_; }
        set { SelGameServerID_ = value; }
    }

    public void Init()
    {
        // Later calls do nothing, so values loaded once are never reloaded from storage.
        if (IsInit_)
        {
            return;
        }
        // Unlike AccountAuth.Init, the device id comes from the hardware identifier, not from
        // storage.
        UDID_ = SystemInfo.deviceUniqueIdentifier;
        AccountName_ = LocalStorage.Instance.LoadRecord("AccountName");
        Password_ = LocalStorage.Instance.LoadRecord("Password",true);
        LastGameServerID_ = LocalStorage.Instance.GetValue("LastLoginSID");
        Platform_ = SystemInfo.operatingSystem;
        // With no stored account, the session starts as a guest.
        IsGuest_ = String.IsNullOrEmpty(AccountName_);
        IsInit_ = true;
    }

    /**
    * 基本状态设置
    */
    public bool ResetLoginStatus()
    {
        IsLogined_ = false;
        // Only the logged-in flag is cleared, and the result is always true.
        return true;
    }

    /// <summary>
    /// 登录网关成功
    /// </summary>
    public void LoginGateServerSuccess()
    {
        // Gate login during play raises no event, so reconnects do not bring back the login flow.
        if (GameLogic.Instance.GameState == e_GameState.GAMING)
        {
            return;
        }
        dordetec.EventDispatcher.TriggerEvent("AuthAccount.LoginGASuccess");
    }

    public void SaveLastLoginServer()
    {
        // This reads LastGameServerID_, so call SaveLastAccount first to store the selected
        // server. If the id is not in the current list, nothing is saved.
        ServerInfo serverinfo = this.QueryServerInfo(LastGameServerID_);
        if (serverinfo == null)
        {
            return;
        }
        
        // UpdateServerList reads serverId back to preselect that server.
        LocalStorage.Instance.SaveRecord("serverId", serverinfo.ID.ToString());
        LocalStorage.Instance.SaveRecord("serverName", serverinfo.Name.ToString());
        LocalStorage.Instance.SaveRecord("serverAddr", serverinfo.Addr.ToString());
        LocalStorage.Instance.SaveRecord("serverPort", serverinfo.Port.ToString());
    }
    
    public void SaveLastAccount()
    {
        //更新最后登录账号的信息
        LastGameServerID_ = SelGameServerID_;

        LocalStorage.Instance.SaveRecord("UDID", UDID_);
        LocalStorage.Instance.SaveRecord("AccountName", AccountName_);
        LocalStorage.Instance.SaveRecord("Password", Password_, true);
        LocalStorage.Instance.SaveRecord("LastLoginSID", LastGameServerID_.ToString());
    }

    /**
     * 通过serverid取serverinfo
     */
    public ServerInfo QueryServerInfo(int id)
    {
        for (int i = 0; i < ServerInfoList_.Count; ++i)
        {
            ServerInfo v = ServerInfoList_[i];
            if (v.ID == id)
            {
                return v;
            }
        }
        return null;
    }
    
    public bool DecodeGateServerInfo(string data)
    {
        // The JSON is parsed before the override check, so malformed data throws even when the
        // local gate setting is used.
        JsonData jd = JsonMapper.ToObject(data);
        if (RuntimeSetting.IsUseMyGateServer)
        {
            GateIp_ = RuntimeSetting.MyGateServerIp;
            GatePort_ = (ushort)RuntimeSetting.MyGateServerPort;
        }
        else
        {
            // The document must hold a gateserver object with addr and port. Convert.ToUInt16
            // throws for ports outside 0–65535.
            JsonData server = JsonMapper.ToObject(jd["gateserver"].ToJson());
            GateIp_ = server["addr"].ToString();
            GatePort_ = Convert.ToUInt16(server["port"].ToString());
        }
        // Every path that does not throw returns true.
        return true;
    }

    /**
     * 取默认游戏服务器
     */
    public ServerInfo GetDefaultServer()
    {
        // Returns null when the selected id is not in the current list.
        return QueryServerInfo(SelGameServerID_);
    }
    
    /**
     * 登录成功
     */
    public void OnLoginGSSuccess()
    {
        // The event fires before IsLogined_ becomes true, so listeners still see IsLogined as
        // false.
        dordetec.EventDispatcher.TriggerEvent("AuthAccount.LoginGameSuccess");
        IsLogined_ = true;
    }
    
    /**
     * 服务器列表下发
     */
    public void UpdateServerList(List<pb.GAS2CServerList.ServerInfo> infoList)
    {
        int cachedserverid = -1;
        string scachedserverid = LocalStorage.Instance.LoadRecord("serverId");
        if (!String.IsNullOrEmpty(scachedserverid))
        {
            // A stored value that is not a number makes Convert.ToInt32 throw.
            cachedserverid = Convert.ToInt32(scachedserverid);
        }

        ServerInfoList_.Clear();
        for (int i = 0; i < infoList.Count; ++i)
        {
            GAS2CServerList.ServerInfo v = infoList[i];
            ServerInfo info = new ServerInfo();
            info.ID = v.ID;
            info.Name = v.Name;
            info.Addr = v.IP;
            info.Port = Convert.ToUInt16(v.Port);
            info.Status = v.Status;

            // With cached "7" and incoming ids 3 and 7, SelGameServerID_ becomes 7.
            if (info.ID == cachedserverid)
            {
                SelGameServerID_ = cachedserverid;
            }
            // The list was just cleared, so inserting at i is the same as appending.
            ServerInfoList_.Insert(i,info);
        }

        // The order, and so which server the fallback below picks, comes from ServerInfoComparer.
        ServerInfoList_.Sort(new ServerInfoComparer());

        
        // The first server is picked only when nothing was cached. A cached id that is missing
        // from the list leaves SelGameServerID_ at its earlier value.
        if (ServerInfoList_.Count >= 1 && cachedserverid <0)
        {
            SelGameServerID_ = ServerInfoList_[0].ID;
        }
        dordetec.EventDispatcher.TriggerEvent("AuthAccount.ServerListGet");
    }

    public void onLoginGSFailed()
    {
        GameLog.Log("onLoginGSFailed");
        dordetec.EventDispatcher.TriggerEvent("AuthAccount.LoginGameFailed");
    }
    /**
     * 重连消息发送
     **/
    public void SendReconnectGSMsg()
    {
        // Does nothing unless OnLoginGSSuccess has run since the last ResetLoginStatus.
        if (!IsLogined)
        {
            return;
        }
        ServerInfo server = GetDefaultServer();
        if (server != null)
        {
            GameLog.LogInfo(String.Format("重连GameServer:{0}:{1} 并重新建立玩家数据",server.Addr,server.Port));
        }
        C2GSReconnect req = new C2GSReconnect();
        req.OID = Player.Instance.GetOID();
        req.Key = Player.Instance.GetKey();
        // The request goes out under message id 10022 with the player's OID and key.
        GameLogic.Instance.SendToGS(10022,req);
    }

    public bool IsRegister()
    {
        return IsRegister_;
    }

    public void SetIsRegister(bool isRegister)
    {
        IsRegister_ = isRegister;
    }

    public void OnLoginGateServerSuccess(GAS2CLoginRet msg)
    {
        if (GameLogic.Instance.GameState == e_GameState.GAMING)
        {
            // 正在OL，不用重新进人OL了
            return;
        }
        // When the server list is hidden, the server given in the reply replaces any local choice.
        if (!RuntimeSetting.IsShowServerList) //不显示服务器列表就不关系了
        {
            SelGameServerID_ = msg.CurAllocateServerID; //使用后台分配好的
        }

        //关闭登陆UI
        dordetec.EventDispatcher.TriggerEvent("LoginPanel.ProcLoginGASSuccess");
    }

    public List<ServerInfo> GetServerList()
    {
        // This returns the live list, not a copy, so changes by callers affect lookups here.
        return ServerInfoList_;
    }
}
