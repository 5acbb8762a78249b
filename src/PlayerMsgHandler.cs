/*
 * Decodes the game server's player messages. These cover the login and init replies that move the
 * game state, clock sync and heartbeat, reconnect results, role creation and naming, gift-code and
 * reward tips, attribute updates, log-file requests and kick-off. Most handlers deserialize the
 * message and pass it to GameLogic, LoginManager, Player or the event bus. IsGrowLev_ is shared
 * with PveMsgHandler: it is set when a level-up arrives, and while it is set a PVE result is held
 * back until ProcShowPveAccountPanel shows it and clears the flag.
 */
using UnityEngine;
using System.IO;
using ProtoBuf;
using pb;
using dordetec;
using System;

public class PlayerMsgHandler
{
    /// <summary>
    /// Gates the logging in the name, heartbeat and reconnect handlers. It is private and never
    /// assigned, so those logs stay off.
    /// </summary>
    bool IsGameLog_ = false;//网络日志
    /// <summary>
    /// True from a level-up message until SetGrowLev(false). While it is true, PveMsgHandler holds
    /// a new PVE result instead of showing it.
    /// </summary>
    bool IsGrowLev_ = false;

    // 单件模式
    public static readonly PlayerMsgHandler Instance = new PlayerMsgHandler();
    public PlayerMsgHandler()
    {
       
    }
 
    // 游戏服务器推送回包
    public void OnGS2CLogServerInfo(int pid, byte[] msgBuf, int msgSize)
    {
        GameLog.Log("OnGS2CLogServerInfo");
        Stream stream = new MemoryStream(msgBuf);
        // ProtoBuf反序列化。
        GS2CLogServerInfo msg = Serializer.Deserialize<GS2CLogServerInfo>(stream);

        // The cast keeps only the low 16 bits of the port in the default unchecked context. For
        // example, 70000 becomes 4464.
        GameLogic.Instance.StartConnectLogServer(msg.Ip, (ushort)msg.Port);
    }

    public void OnGS2CLoginRet(int pid, byte[] msgBuf, int msgSize)
    {
        GameLog.Log("OnGS2CLoginRet");
        Stream stream = new MemoryStream(msgBuf);
        // ProtoBuf反序列化。
        GS2CLoginRet msg = Serializer.Deserialize<GS2CLoginRet>(stream);

        if (msg.Success)
        {
            // 登陆成功
            LoginManager.Instance.OnLoginGSSuccess();
        }
        else
        {
            // 登陆失败，逻辑异常
            LoginManager.Instance.onLoginGSFailed();
        }
    }

    // 收到初始化数据推送后，进入游戏流程
    public void OnGS2CReqInitDataRet(int pid, byte[] msgBuf, int msgSize)
    {
        GameLog.Log("OnGS2CReqInitDataRet");

        // The init-data reply's body is never read; its arrival alone switches the game to
        // ENTERGAME.
        GameLogic.Instance.SwitchGameState(e_GameState.ENTERGAME);

    }

    // 时间同步通知
    public void OnGS2CTimeSync(int pid, byte[] msgBuf, int msgSize)
    {
        GameLog.Log("OnGS2CTimeSync");

        Stream stream = new MemoryStream(msgBuf);
        // ProtoBuf反序列化。
        GS2CTimeSync msg = Serializer.Deserialize<GS2CTimeSync>(stream);

        GameLogic.Instance.UpdateCurTick(msg.CurTick);
    }


    //玩家数据请求返回
    public void OnGS2CReqUserInfoRet(int pid, byte[] msgBuf, int msgSize)
    {
        GameLog.Log("OnGS2CReqUserInfoRet");
        Stream stream = new MemoryStream(msgBuf);
        // ProtoBuf反序列化。
        GS2CReqUserInfoRet msg = Serializer.Deserialize<GS2CReqUserInfoRet>(stream);
        Player.Instance.InitPlayerData(msg);
    }


    //创建角色事应答
    public void OnGS2CCreateUserRet(int pid, byte[] msgBuf, int msgSize)
    {
        GameLog.Log("OnGS2CCreateUserRet");
        Stream stream = new MemoryStream(msgBuf);
        // ProtoBuf反序列化。
        GS2CCreateUserRet msg = Serializer.Deserialize<GS2CCreateUserRet>(stream);

        // Any non-zero result is shown as a taken nickname and handled as a failed game-server
        // login. Zero goes down the same success path as OnGS2CLoginRet.
        if (msg.Result != 0)
        {
            string szTips = "该昵称已被使用";
            EventDispatcher.TriggerEvent<string>("CreateRolePanel.CreateFailed", szTips);
            //退出网关
            LoginManager.Instance.onLoginGSFailed();
        }
        else
        {
            LoginManager.Instance.OnLoginGSSuccess();
        }
    }
    //角色名称返回
    public void OnGS2CRequestNameRet(int pid, byte[] msgBuf, int msgSize)
    {
        if (IsGameLog_)GameLog.Log("OnGS2CRequestNameRet");
        Stream stream = new MemoryStream(msgBuf);
        GS2CRequestNameRet msg = Serializer.Deserialize<GS2CRequestNameRet>(stream);
        EventDispatcher.TriggerEvent<string>("CreateRolePanel.ProcUpdateRequestName", msg.Name);
    }

    //心跳通信返回
    public void OnGS2CHeartTickRet(int pid, byte[] msgBuf, int msgSize)
    {
        if (IsGameLog_) GameLog.Log("call GS2CHeartTick handler");

        Stream stream = new MemoryStream(msgBuf);
        GS2CHeartTickRet msg = Serializer.Deserialize<GS2CHeartTickRet>(stream);
        // Each heartbeat reply resyncs the tick the same way OnGS2CTimeSync does, then calls
        // UpdateNetworkHeart.
        GameLogic.Instance.UpdateCurTick(msg.CurTick);
        GameLogic.Instance.UpdateNetworkHeart();
    }

    //重连返回
    public void OnGS2CReconnectRet(int pid, byte[] msgBuf, int msgSize)
    {
        if (IsGameLog_) GameLog.Log("call GS2CReconnectRet handler");
        Stream stream = new MemoryStream(msgBuf);
        GS2CReconnectRet msg = Serializer.Deserialize<GS2CReconnectRet>(stream);
        // Any non-zero Err restarts login at the current UI. Unlike the gateway's reconnect
        // handler, positive values also count as failure here.
        if (msg.Err != 0)
        {
            GameLogic.Instance.OnReLoginAtCurrentUI();
            return;
        }

            // On success, both the connecting window and the disconnect window close before the
            // state switches to GAMING.
            UIManager.OnCloseWindow<NetConnectPanel>();
            //关闭重登UI
            UIManager.OnCloseWindow<NetDisconnectPanel>();
            GameLogic.Instance.SwitchGameState(e_GameState.GAMING);
    }

    //处理请求返回Code
    public void OnGS2CHandleRet(int pid, byte[] msgBuf, int msgSize)
    {
        Stream stream = new MemoryStream(msgBuf);
        GS2CHandleRet msg = Serializer.Deserialize<GS2CHandleRet>(stream);

        // Both listed operation types break with no action, and any other type is ignored too.
        switch (msg.OperType)
        {
            case HANDLETYPE.Task_ReceiveDailyReward:
            {
                break;
            }
            case HANDLETYPE.Task_ReceiveAchievementReward:
            {
                break;
            }
        }
    }

    // 兑换激活码的返回
    public void OnGS2CExchangeGiftsCodeRet(int pid, byte[] msgBuf, int msgSize)
    {
        GameLog.Log("OnGS2CExchangeGiftsCodeRet");
        Stream stream = new MemoryStream(msgBuf);
        GS2CExchangeGiftsCodeRet msg = Serializer.Deserialize<GS2CExchangeGiftsCodeRet>(stream);

        // Each known result code maps to one game string shown as a tip. An unlisted code shows no
        // tip, but the gift-return event still fires.
        switch (msg.RetCode)
        {
            case ExchangeGiftsRetCode.NotExist:
                {
                    Tips.Text(EnvVariablesMgr.Instance.GetGameString(1115));
                    break;
                }
            case ExchangeGiftsRetCode.HasExchanged:
                {
                    Tips.Text(EnvVariablesMgr.Instance.GetGameString(1116));
                    break;
                }
            case ExchangeGiftsRetCode.OverMaxLimit:
                {
                    Tips.Text(EnvVariablesMgr.Instance.GetGameString(1117));
                    break;
                }
            case ExchangeGiftsRetCode.ExchangedSuccess:
                {
                    Tips.Text(EnvVariablesMgr.Instance.GetGameString(1118));
                    break;
                }
        }
        EventDispatcher.TriggerEvent("PlayerInfoPanel.GiftRet");
    }

    /// <summary>
    /// GS2CRewardInfo
    /// 战斗结算发送玩家经验奖励、金钱奖励、道具奖励给客户端
    /// </summary>
    public void OnGS2CRewardInfo(int pid, byte[] msgBuf, int msgSize)
    {
        GameLog.Log("OnGS2CRewardInfo");
        Stream stream = new MemoryStream(msgBuf);
        GS2CRewardInfo msg = Serializer.Deserialize<GS2CRewardInfo>(stream);

        //show reward info;
        if( msg.Exp > 0 )
        {
            Tips.Text(EnvVariablesMgr.Instance.GetGameString(1051) + " " + EnvVariablesMgr.Instance.GetGameString(1119) +
                      EnvVariablesMgr.Instance.GetGameString(1052) + msg.Exp.ToString());
        }
        
        if (msg.Money > 0)
        {
            Tips.Text(EnvVariablesMgr.Instance.GetGameString(1051) + " " + EnvVariablesMgr.Instance.GetGameString(1054) +
                      EnvVariablesMgr.Instance.GetGameString(1052) + msg.Money.ToString());
        }

        // Items whose TypeID has no config entry are skipped without a tip.
        for (int k = 0; k < msg.ItemList.Count; k++)
        {
            ItemType Type = DataConfigMgr.Instance.GetItemType(msg.ItemList[k].TypeID);  

            if(Type != null)
            {
                Tips.Text(EnvVariablesMgr.Instance.GetGameString(1051) + " " + Type.Name + EnvVariablesMgr.Instance.GetGameString(1052) + msg.ItemList[k].Num.ToString());
            }
        }
    }

    public void OnGS2CRequestLogFile(int pid, byte[] msgBuf, int msgSize)
    {
        GameLog.LogInfo("OnGS2CRequestLogFile");
        Stream stream = new MemoryStream(msgBuf);
        GS2CRequestLogFile msg = Serializer.Deserialize<GS2CRequestLogFile>(stream);
        HttpUploadFile.TestHttpUploadFile(msg.DestAddr, msg.PlayerName, msg.StartLogTime, msg.EndLogTime);
    }

    public void OnGS2CKickOff(int pid, byte[] msgBuf, int msgSize)
    {
        GameLog.LogInfo("OnGS2CKickOff");
        Stream stream = new MemoryStream(msgBuf);
        GS2CKickOff msg = Serializer.Deserialize<GS2CKickOff>(stream);
        GameLogic.Instance.ProcKickoffLogic(msg);
        
    }

    public void OnGS2CAttrUpdate(int pid, byte[] msgBuf, int msgSize)
    {
        GameLog.LogInfo("OnGS2CAttrUpdate");
        Stream stream = new MemoryStream(msgBuf);
        GS2CAttrUpdate msg = Serializer.Deserialize<GS2CAttrUpdate>(stream);

        switch (msg.AttrType)
        {
            case ROLEATTRTYPE.MONEY:
                {
                    // The current money is saved as last money before the update. Swapping these
                    // two calls would store the new value as last money.
                    Player.Instance.SetLastMoney(Player.Instance.GetMoney());
                    Player.Instance.UpdateMoney(msg.AttrValue);
                    EventDispatcher.TriggerEvent("ShopPanel.ProcUpdateMoney");
                    EventDispatcher.TriggerEvent("HomeUI.ProcUpdateMoney");

                    break;
                }
            case ROLEATTRTYPE.EXP:
                {
                    Player.Instance.UpdateExp(msg.AttrValue);
                    EventDispatcher.TriggerEvent("HomeUI.UpdateExpUI");

                    // Only EXP that comes from a guide reward marks the guide battle reward as
                    // taken and notifies the guide mask.
                    if (msg.SoureType == SOURCETYPE.GuideReward)
                    {
                        Player.Instance.GuideDataMgr.HasGetGuideBattleReward_ = true;
                        EventDispatcher.TriggerEvent("GuideMask.BattleOverRet");
                    }
                    break;
                }
            case ROLEATTRTYPE.LEV:
                {
                    Player.Instance.UpdateLev(msg.AttrValue);
                    EventDispatcher.TriggerEvent("HomeUI.ProcUpdateOpenLev");
                    if (SDKManager.Instance.SDK == SDKManager.e_SDK.ANDR_UC)
                    {
                        //提交玩家升级信息
                        GameLogic.Instance.ProcSubmitExtentData();
                    }
                    break;
                }
            case ROLEATTRTYPE.PvpBattleCount:
                {
                    Player.Instance.UpdatePvpBattleCount(msg.AttrValue);
                    break;
                }
            case ROLEATTRTYPE.PvpWinCount:
                {
                    Player.Instance.UpdatePvpWinCount(msg.AttrValue);
                    break;
                }
        }

    }
    public void OnGS2CGrowLev(int pid, byte[] msgBuf, int msgSize)
    {
        GameLog.LogInfo("OnGS2CGrowLev");
        Stream stream = new MemoryStream(msgBuf);
        GS2CGrowLev msg = Serializer.Deserialize<GS2CGrowLev>(stream);
        // The flag is set before the tip panel opens, so a PVE result arriving meanwhile is held
        // by PveMsgHandler. Nothing in this method clears it.
        IsGrowLev_ = true;
        //处理升级表现UI,等待升级表现完毕后做Cachemsg处理
        EventDispatcher.TriggerEvent("BattlePanel.ProcClearBattleEffect");
        UIManager.OnShowWindow<GrowLevTipPanel>(UIWindowShowMode.DoNothing_SecondWindow, new object[] { msg});
    }
    public bool IsGrowLev()
    {
        return IsGrowLev_;
    }
    public void SetGrowLev(bool bFlag)
    {
        IsGrowLev_ = bFlag;
    }
}
