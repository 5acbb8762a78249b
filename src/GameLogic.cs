/*
 * Runs the client's main loop as a persistent singleton. Each frame it ticks the shared timer
 * heap, pulls received packets from the gate, game and log server connections into one queue, and
 * dispatches up to ten of them through a table of handlers keyed by packet id. It also sends a
 * heartbeat to the game server and advances a local one-second clock that drives the server tick
 * and two countdowns. When the state is ENTERGAME it switches to GAMING by loading the "Game"
 * scene. Connection events arrive through EventDispatcher names built from each connection's ID,
 * and they drive reconnect timers, UI panels and a stored one-shot callback per server.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Object = UnityEngine.Object;
using dordetec;
using pb;

public class GameLogic : MonoBehaviour 
{
    /// <summary>
    /// Set in Awake; other code reaches the loop through it, including GetTodayCurTick here.
    /// </summary>
    public static GameLogic Instance;

    /// <summary>
    /// These starting objects are replaced in InitNetwork by connections from
    /// NetworkManager.CreateTcpConn, and the event names subscribed there use the replacement IDs,
    /// so only the replacements raise the events this class handles.
    /// </summary>
    private TcpNetworkProcessor GateSrvTcpConn_ = new TcpNetworkProcessor();
    private TcpNetworkProcessor GameSrvTcpConn_ = new TcpNetworkProcessor();
    private TcpNetworkProcessor LogSrvTcpConn_ = new TcpNetworkProcessor();

    /// <summary>
    /// One-shot callbacks: set by ConnectGameServer/ConnectGateServer or OnGSReconnectTimer, then
    /// invoked and cleared on the next matching connect-success event.
    /// </summary>
    private NetConnectCallback GameConnectedCB_ = null;
    private NetConnectCallback GateConnectedCB_ = null;

    /// <summary>
    /// Shared inbox for all three connections; filled under a lock by the Fetch methods and drained
    /// by ProcMsgLogic in Update.
    /// </summary>
    private Queue<Packet> MessageQueue_ = new Queue<Packet>();
    /// <summary>
    /// Maps packet id to handler; filled from Awake, and the first registration for an id wins.
    /// </summary>
    private Dictionary<int, PacketHandle> MsgHandleDic_ = new Dictionary<int, PacketHandle>();

    /// <summary>
    /// Seconds value set by UpdateCurTick and advanced by one for each local second Update counts;
    /// GetCurTime, GetCurDate and GetTodayCurTick add eight hours (28800 seconds) to it.
    /// </summary>
    private Int64 CurTick_ = 0;
    private bool HasUpdateTick_ = false;
    private DateTime LocalTimer_;

    /// <summary>
    /// Seconds left after a kick-off; while positive, Update skips the offline tip and counts it
    /// down once per second.
    /// </summary>
    private int NextReconnectInterval_ = 0;
    private bool IsManualDisconnectGateServer_ = false;     // 是否是手动断开网关服务器

    /// <summary>
    /// Starts true, so the first heartbeat waits until a second not divisible by 3 has cleared it.
    /// </summary>
    private bool IsSendHeartTick_ = true;
    /// <summary>
    /// When false during GAMING with no kick-off wait left, Update shows the offline tip once and
    /// sets it back to true.
    /// </summary>
    private bool IsShowNetworkInfo_ = true;                 // 是否正在显示网络停止链接   
    private int StatusTipCountdownSecs_ = 0;                // 状态倒计时
    private int TurnCountdownSecs_ = 0;                     // 自动匹配倒计时
    private bool PauseCountdownSecs_ = false;               // 暂停自动匹配倒计时
    /// <summary>
    /// Set true on a game server connect event, cleared on disconnect and on relogin.
    /// </summary>
    private bool IsConnectGameServer_ = false;
    /// <summary>
    /// ID of the pending reconnect timer in TimerHeap; deleted on connect, on relogin and before
    /// scheduling a new one, so at most one is tracked.
    /// </summary>
    private uint ReconnectTimerID_ = 0;

    /// <summary>
    /// Set during a kick-off; stops OnDisconnectedGameServer from scheduling a reconnect until the
    /// kick-off coroutine finishes.
    /// </summary>
    private bool IsKickoff_ = false;
    private e_GameState GameState_ = e_GameState.INIT_GAME;  // 当前游戏状态

    public bool IsShowNetworkInfo
    {
        set
        {
            IsShowNetworkInfo_ = value;
        }
    }

    public e_GameState GameState
    {
        get { return GameState_; }
    }

    public bool IsKickoff
    {
        get
        {
            return IsKickoff_;
        }
        set
        {
            IsKickoff_ = value;
        }
    }

    /// <summary>
    /// Order matters here. Instance is assigned before the managers are initialised, and handlers
    /// are registered before InitNetwork creates the connections. The object survives scene loads
    /// because Update and OnReLoginAtCurrentUI switch to other scenes.
    /// </summary>
    private void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(this);
        IsShowNetworkInfo_ = true;
        Application.targetFrameRate = 30;
        gameObject.AddComponent<StoryLogicObject>();
        RegisterAllNetworkMsgHandler();
        GameDefine.Init();
        LocalStorage.Instance.Init();
        LoadLocalData();
        ResetLocalTimer();
        SwitchGameState(e_GameState.INIT_GAME);
        IOSBuyer.Instance.Init();
        InitNetwork();
    }

	private void Start() 
    {
        Analytics.Initialize();
        AndroidNotification();
    }

    void OnDestroy()
    {
        // Only the ANDR_UC SDK value gets an explicit SDK exit on destroy.
        if (SDKManager.Instance.SDK == SDKManager.e_SDK.ANDR_UC)
        {
            UCGameSdk.exitSDK();
        }
    }

    void OnApplicationQuit() 
    {
        GameLog.Log("程序退出");
        Analytics.EndSession();
        // Listeners are removed using the same ID-based names InitNetwork subscribed with. The log
        // thread is stopped last, after the network teardown.
        DestroyNetwork();
        GameLog.StopLogThread();
    }

    private void OnApplicationPause(bool isPauseStatus)
    {
        if (isPauseStatus)
        {
            GameLog.Log("程序暂停!");
        }
        else
        {
            GameLog.Log("程序恢复运行！");
        }
    }

    private void AndroidNotification()
    {
    }

    private void ResetLocalTimer()
    {
        LocalTimer_ = DateTime.Now;
    }

    /// <summary>
    /// Returns true once at least 1000 ms have passed since ResetLocalTimer. Update resets the
    /// timer each time this returns true, so a frame arriving at 1030 ms starts the next second
    /// from that moment.
    /// </summary>
    public bool IsOverLocalTimer()
    {
        DateTime now = DateTime.Now;
        double milliseconds = now.Subtract(LocalTimer_).TotalMilliseconds;
        if (milliseconds >= 1000)
        {
            return true;
        }

        return false;
    }

    public void SetNextReconnectInterval(int interval)
    {
        NextReconnectInterval_ = interval;
    }
    /// <summary>
    /// Each Fetch method skips when nothing was received, then moves packets from its connection
    /// into the shared queue under the queue lock, passing a limit argument of 10. The three
    /// methods differ only in which connection they read.
    /// </summary>
    private void FetchGameServerMsg()
    {

        if (null == GameSrvTcpConn_)
        {
            return;
        }

        if (GameSrvTcpConn_.RecvMessageCount() <= 0)
        {
            return;
        }

        lock (MessageQueue_)
        {
            GameSrvTcpConn_.PopMessage(ref MessageQueue_, 10);
        }
    }

    private void FetchGateServerMsg()
    {
        if (null == GateSrvTcpConn_)
        {
            return;
        }

        if (GateSrvTcpConn_.RecvMessageCount() <= 0)
        {
            return;
        }

        lock (MessageQueue_)
        {
            GateSrvTcpConn_.PopMessage(ref MessageQueue_, 10);
        }
    }

    private void FetchLogServerMsg()
    {
        if (null == LogSrvTcpConn_)
        {
            return;
        }

        if (LogSrvTcpConn_.RecvMessageCount() <= 0)
        {
            return;
        }

        lock (MessageQueue_)
        {
            LogSrvTcpConn_.PopMessage(ref MessageQueue_, 10);
        }
    }

    /// <summary>
    /// Dispatches at most ten packets per frame; a null entry or an id with no registered handler
    /// still uses one of the ten slots. Example: with 14 queued packets, ten are handled this frame
    /// and four wait for the next.
    /// </summary>
    private void ProcMsgLogic()
    {
        int nProcMsgCount = 10;
        while (MessageQueue_.Count != 0 && nProcMsgCount > 0)
        {
            --nProcMsgCount;
            Packet pkt = MessageQueue_.Dequeue();
            if (null == pkt)
            {
                continue;
            }

            if (!MsgHandleDic_.ContainsKey(pkt.pid))
            {
                GameLog.LogError(string.Format("消息id:{0} 没有注册处理函数句柄!", pkt.pid));
                continue;
            }
            // The handler receives the raw id, payload and length and does its own parsing.
            MsgHandleDic_[pkt.pid].Invoke(pkt.pid, pkt.data, pkt.length);
        }
    }

    /// <summary>
    /// Per frame, timers run first, then the gate, game and log connections are fetched, then
    /// packets are dispatched. The early returns below skip the heartbeat, the clock and scene
    /// switching.
    /// </summary>
    private void Update()
    {
        dordetec.TimerHeap.Tick();
        FetchGateServerMsg();
        FetchGameServerMsg();
        FetchLogServerMsg();
        ProcMsgLogic();

        // While WAITING only networking and timers run; the local clock and countdowns do not
        // advance.
        if (GameState_ == e_GameState.WAITING)
        {
            return;
        }
        else if (GameState_ == e_GameState.GAMING && !IsShowNetworkInfo_ && NextReconnectInterval_ <= 0)
        {
            // Reached in GAMING when the offline flag is false and no kick-off wait remains; the
            // status countdown is set to the configured offline timeout before the tip shows.
            Instance.ResetStatusTipCountdownSecs(GameConfig.Instance.GetOfflineTimeOut());
            Tips.Text("玩家掉线");    


            IsShowNetworkInfo_ = true;

            return;
        }


        // 3秒一次心跳
        if (GameState_ != e_GameState.INIT_GAME)
        {
            // Heartbeat every 3 seconds. At whole seconds 3, 6, 9 and so on, one packet is sent if
            // the flag is clear and the game connection is up, and any other second clears the
            // flag. Example: frames at 5.9 s clear it, the first frame in 6.0 to 6.99 sends once,
            // and frames from 7.0 clear it again. INIT_GAME sends none.
            int curSecs = (int)Time.realtimeSinceStartup;
            if (curSecs % 3 == 0)
            {
                if (!IsSendHeartTick_)
                {
                    TcpNetworkProcessor connSrv = GameSrvTcpConn_;

                    if (null != connSrv && connSrv.IsConnected())
                    {
                        C2GSHeartTick reqMsg = new C2GSHeartTick();
                        connSrv.Send((int)PACKETID.GAME_PID_CS_C2G_HEART_TICK, reqMsg);
                        IsSendHeartTick_ = true;
                    }
                }
            }
            else
            {
                if (IsSendHeartTick_)
                {
                    IsSendHeartTick_ = false;
                }
            }
        }

        // Runs once per local second. It advances CurTick_ and the status countdown, which
        // decreases regardless of its current value. The turn countdown moves only when a battle
        // has started and neither the pause flag nor the guide's battle pause is set.
        if (IsOverLocalTimer())
        {
            CurTick_++;
            --StatusTipCountdownSecs_;
            if(BattleActorManager.Instance.GetGameStart()) 
            {
                if(PauseCountdownSecs_ == false && Player.Instance.GuideDataMgr.IsPuasingBattle_ == false)
                {
                    --TurnCountdownSecs_;
                } 
                else
                {
                    GameLog.Log("倒计时暂停[" + TurnCountdownSecs_ + "]");
                }
            }
            ResetLocalTimer();

            // Counts the kick-off wait down to zero, after which the GAMING offline check above
            // can fire again.
            if (NextReconnectInterval_ > 0)
            {
                --NextReconnectInterval_;
            }
        }

        // The state changes first so the next frame does not load the scene again;
        // OnLevelWasLoaded continues setup once "Game" is loaded.
        if (GameState_ == e_GameState.ENTERGAME)
        {
            SwitchGameState(e_GameState.GAMING);
            Application.LoadLevel("Game");            
        }
	}

    /// <summary>
    /// Unity callback after a scene load. For "Game" it builds the home UI, then starts the
    /// announcement coroutine and the SDK data submission.
    /// </summary>
    public void OnLevelWasLoaded(int idx)
    {
        GameLog.Log("LevelWasLoaded:" + idx + " name:" + UnityEngine.Application.loadedLevelName);
        InitScene(UnityEngine.Application.loadedLevelName);
        if (Application.loadedLevelName == "Game")
        {
            StartCoroutine(ShowLoginPanel());
            ProcSubmitExtentData();
        }
    }

    public void ResetStatusTipCountdownSecs(int secs)
    {
        StatusTipCountdownSecs_ = secs;
    }

    public void ResetTurnCountdownSecs()
    {
        // Refills from GameConfig's attack countdown; Update then lowers it once per second during
        // battle.
        TurnCountdownSecs_ = GameConfig.Instance.GetAttackCountdown();
    }

    public int GetStatusTipCountdownSecs()
    {
        return StatusTipCountdownSecs_;
    }

    public int GetTurnCountdownSecs()
    {
        return TurnCountdownSecs_;
    }

    public void SetTurnCountdownSecs(int value)
    {
        TurnCountdownSecs_ = value;
    }

    // 暂停自动匹配倒计时
    public void SetPauseCountdownSecs(bool bFlag)
    {
        PauseCountdownSecs_ = bFlag;
    }


    public IEnumerator ShowLoginPanel()
    {
        // Shows the announcement panel only when at least one announcement is available, then
        // waits half a second before the coroutine ends.
        List<AnnouncementData> dataList = Player.Instance.AnnouncementDataMgr.GetAvailbleAnnouncementDataList();

        if (dataList.Count > 0)
        {
            UIManager.OnShowWindow<AnnouncementPanel>(UIWindowShowMode.DoNothing_SecondWindow, new object[] { dataList });
        }
        
        yield return new UnityEngine.WaitForSeconds(0.5f);
    }

    public void ProcSubmitExtentData()
    {
        // Only for the ANDR_UC SDK value; other SDK values submit nothing.
        if (SDKManager.Instance.SDK == SDKManager.e_SDK.ANDR_UC)
        {
            StartCoroutine(SubmitGameDataToUC());
        }
    }

    public IEnumerator SubmitGameDataToUC()
    {
        // Reads role level, id, name, creation time and the default server from Player and
        // LoginManager, builds a JSON object and passes it to the SDK under "loginGameRole".
        // roleLevel is stored as a string, while zoneId and roleCTime stay numeric.
        int nLev = Player.Instance.GetLev();
        string oid = Player.Instance.GetOID();
        string name = Player.Instance.GetName();
        ServerInfo server = LoginManager.Instance.GetDefaultServer();
        int serverID = server.ID;
        string serverName = server.Name;
        long createTime = Player.Instance.GetCreateRoleTime();
        GameLog.LogWarning("Lev[" + nLev + "],oid[" + oid + "], name[" + name + "], serverId[" + serverID + "], serverName[" + serverName + "]");
        JsonData json = new JsonData();
        json["roleLevel"] = nLev.ToString();
        json["roleId"] = oid;
        json["roleName"] = name;
        json["zoneId"] = serverID;
        json["zoneName"] = serverName;
        json["roleCTime"] = createTime;
        string datastr = json.ToJson();
        GameLog.LogWarning("submitExtendData[" + datastr + "]");
        UCGameSdk.submitExtendData("loginGameRole", datastr);

        yield break;
    }

    public void InitScene(string sceneName)
    {
        InitUI(sceneName);
    }

    public void InitUI(string sceneName)
    {
        if ("CreateRole" == sceneName)
        {
            
        }
        else if ("Game" == sceneName)
        {
                GameObject uiobj = UIGlobal.CreateUI("HomeUI", null);
                // The home UI is created, moved to (-4000, -4000, 0) away from the origin, and
                // then has UIHomeManager attached.
                uiobj.transform.position = new Vector3(-4000, -4000, 0);
                uiobj.AddComponent<UIHomeManager>();
        }
    }

    public static IEnumerator LoadScene(string name)
    {
        string path = "file://" + Application.streamingAssetsPath + "/levels/" + name + ".scene";
        WWW www = new WWW(path);
        yield return www;

        if (null != www.error)
        {
            GameLog.LogError(www.error);
            yield break;
        }

        while (!www.isDone)
        {
            
        }

        Application.LoadLevelAsync(name);
    }

    public void UpdateCurTick(long tick)
    {
        // Replaces the local tick; HasUpdateTick_ records that it was set, and ClearAllData clears
        // that record.
        CurTick_ = tick;
        HasUpdateTick_ = true;
    }

    public long GetCurTick()
    {
        return CurTick_;
    }

    public void StartConnectLogServer(string ip, UInt16 port)
    {
        LogSrvTcpConn_.Connect(ip, port);
    }

    public void UpdateNetworkHeart()
    {
    }

    private void LoadLocalData()
    {
    }

    public void ClearAllData()
    {
        // Clears player, mail, task, story, PvE stage and guide data, reloading the story and PvE
        // stage configs after their clears.
        Player.Instance.ClearPlayerData();
        Player.Instance.MailDataMgr.ClearAllMailData();
        Player.Instance.TaskMgr.ClearAllTaskData();
        StoryManager.Instance.ClearAllData();
        DataConfigMgr.Instance.ReloadStoryData();
        PveStageDataManager.Instance.ClearAllData();
        DataConfigMgr.Instance.ReloadPveStageData();
        Player.Instance.GuideDataMgr.ClearAllData();

        HasUpdateTick_ = false;
    }

    public void SwitchGameState(e_GameState state)
    {
        GameState_ = state;
    }

    public void OnReLoginAtCurrentUI()
    {
        // Returns to the login scene from any state. It cancels the reconnect timer and goes back
        // to INIT_GAME, which stops heartbeats, then drops messages still waiting to send before
        // disconnecting. It clears all data and disconnects all three servers. LoginManager's
        // login status is reset after the scene load is requested.
        dordetec.TimerHeap.DelTimer(ReconnectTimerID_);
        GameState_ = e_GameState.INIT_GAME;
        IsConnectGameServer_ = false;
        IsConnectGameServer_ = false;
        GameSrvTcpConn_.ClearWillSendMessage();
        GateSrvTcpConn_.ClearWillSendMessage();
        LoginManager.Instance.HasProcConnnectGameServerSuccess = false;
        ClearAllData();
        LogSrvTcpConn_.DisConnect();
        GateSrvTcpConn_.DisConnect();
        GameSrvTcpConn_.DisConnect();
        Application.LoadLevel("Login");
        LoginManager.Instance.ResetLoginStatus();
    }
    public void RegisterAllNetworkMsgHandler()
    {       
        // Binds each server packet id to a handler on the login, player, PvP, task, shop, item,
        // PvE, mail, sign-in, practice, guide and friend handler singletons. Because
        // RegisterMessageHandler keeps the first entry, listing an id twice keeps the earlier
        // handler.
        RegisterMessageHandler((int)PACKETID.GATE_PID_GAS2C_LOGIN_RET, LoginMsgHandler.Instance.OnGAS2CLoginRet);
        RegisterMessageHandler((int)PACKETID.GATE_PID_GAS2C_REGISTER_RET, LoginMsgHandler.Instance.OnGAS2CRegisterRet);
        RegisterMessageHandler((int)PACKETID.GATE_PID_GAS2C_LOGIN_GSRET, LoginMsgHandler.Instance.OnGAS2CLoginGameServerRet);
        RegisterMessageHandler((int)PACKETID.GATE_PID_GAS2C_SERVER_LIST, LoginMsgHandler.Instance.OnGAS2CServerList);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_LOGSRV_INFO, PlayerMsgHandler.Instance.OnGS2CLogServerInfo);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_LOGIN_RET, PlayerMsgHandler.Instance.OnGS2CLoginRet);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_REQ_INIT_DATA_RET, PlayerMsgHandler.Instance.OnGS2CReqInitDataRet);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_REQ_USERINFO_RET, PlayerMsgHandler.Instance.OnGS2CReqUserInfoRet);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_TIMESYNC, PlayerMsgHandler.Instance.OnGS2CTimeSync);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_CREATEUSER_RET, PlayerMsgHandler.Instance.OnGS2CCreateUserRet);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_REQ_NAME_RET, PlayerMsgHandler.Instance.OnGS2CRequestNameRet);
        RegisterMessageHandler((int)(PACKETID.GAME_PID_CS_G2C_RECONNECT_RET), PlayerMsgHandler.Instance.OnGS2CReconnectRet);
        RegisterMessageHandler((int)(PACKETID.GAME_PID_CS_G2C_KICKOFF), PlayerMsgHandler.Instance.OnGS2CKickOff);
        RegisterMessageHandler((int)(PACKETID.GAME_PID_CS_G2C_HEART_TICK), PlayerMsgHandler.Instance.OnGS2CHeartTickRet);
        RegisterMessageHandler((int)(PACKETID.GAME_PID_CS_G2C_REQUEST_LOG_FILE), PlayerMsgHandler.Instance.OnGS2CRequestLogFile);
        RegisterMessageHandler((int)(PACKETID.GAME_PID_CS_G2C_EXCHANGG_GIFTS_CODE_RET), PlayerMsgHandler.Instance.OnGS2CExchangeGiftsCodeRet);
        RegisterMessageHandler((int)(PACKETID.GAME_PID_CS_G2C_HANDLE_RET), PlayerMsgHandler.Instance.OnGS2CHandleRet);
        RegisterMessageHandler((int)(PACKETID.GAME_PID_CS_G2C_ATTR_UPDATE), PlayerMsgHandler.Instance.OnGS2CAttrUpdate);
        RegisterMessageHandler((int)(PACKETID.GAME_PID_CS_G2C_GROW_LEV), PlayerMsgHandler.Instance.OnGS2CGrowLev);

        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_PVP_PLAY_NOTICE, PvpMsgHandler.Instance.OnGS2CSNotifyStartPvpBattle);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_PVP_RIVAL_ATTACK, PvpMsgHandler.Instance.OnGS2CNotifyRivalPvpAttack);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_PVP_BATTLE_STATUS, PvpMsgHandler.Instance.OnGS2CNotifyPvpBattleStatus);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_PVP_ACCOUNT, PvpMsgHandler.Instance.OnGS2CNotifyPvpAccount);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_PVP_SCORES, PvpMsgHandler.Instance.OnGS2CNotifyPvpScoresData);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_R_RANK_RET, PvpMsgHandler.Instance.OnGS2CRequestRankListRet);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_UPDATE_PVP_COUNTDOWN, PvpMsgHandler.Instance.OnGS2CUpdatePvpCountDown);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_REMOVE_OBSTACLES, PvpMsgHandler.Instance.OnGS2CRemoveObstacles);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_SHOW_EXPRESSION_RET, PvpMsgHandler.Instance.OnGS2CShowExpressionRet);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_TASK_INIT_TASK_LIST, TaskMsgHandler.Instance.OnGS2CInitTaskList);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_TASK_ADD_TASK, TaskMsgHandler.Instance.OnGS2CAddTaskList);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_TASK_UPD_STATUS, TaskMsgHandler.Instance.OnGS2CUpdateTaskStatus);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_TASK_REWARD_CHIP_RET, TaskMsgHandler.Instance.OnGS2CReceiveTaskRewardRet);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_TASK_RESET_EXCLUSIVE, TaskMsgHandler.Instance.OnGS2CResetDailyTaskList);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_SHOP_INIT_COMMODITY, ShopMsgHandler.Instance.OnGS2CInitCommodityList);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_SHOP_PURCHASE_COMMODITY, ShopMsgHandler.Instance.OnGS2CPurchaseCommodityRet);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_IT_GET_INIT_ITEM_LIST, ItemMsgHandler.Instance.OnGS2CItemList);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_IT_GET_ADD_ITEM, ItemMsgHandler.Instance.OnGS2CAddItem);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_IT_RMV_ADD_ITEM, ItemMsgHandler.Instance.OnGS2CRemoveItem);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_IT_USED_ITEM_RET, ItemMsgHandler.Instance.OnGS2CNotifyUseItemRet);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_PVE_ACCOUNT_RET, PveMsgHandler.Instance.OnGS2CRequestPveAccountRet);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_PASSED_STAGE_LIST, PveMsgHandler.Instance.OnGS2CPassedStageList);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_ADD_PASSED_STAGE, PveMsgHandler.Instance.OnGS2CAddPassedStage);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_MAIL_NEW, MailMsgHandler.Instance.OnGS2CNewMail);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_MAIL_SEND_RET, MailMsgHandler.Instance.OnGS2CSendMailRet);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_MAIL_LIST, MailMsgHandler.Instance.OnGS2CMailList);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_MAIL_DELELTE_RET, MailMsgHandler.Instance.OnGS2CDeleteMailRet);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_MAIL_RECEIVE_APPENDIX_RET, MailMsgHandler.Instance.OnGS2CReceiveAppendixResult);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_SIGNIN_REWARD_RET, SigninMsgHandler.Instance.OnGS2CSigninRewardRet);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_RESET_SIGNIN_INFO, SigninMsgHandler.Instance.OnGS2CResetSigninInfo);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_INIT_PRACTICE_LIST, PvpPracticeMsgHandler.Instance.OnGS2CInitPracticeList);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_ADD_PRACTICE_LIST, PvpPracticeMsgHandler.Instance.OnGS2CAddPracticeList);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_PVP_PRACTICE_CONFIG, PvpPracticeMsgHandler.Instance.OnGS2CPvpPracticeConfig);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_CLEAR_PRACTICE_LIST, PvpPracticeMsgHandler.Instance.OnGS2CClearPracticeList);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_NEXT_GUIDEID, GuideMsgHandler.Instance.OnGS2CNextGuideID);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_GUIDE_REWARD_RET, GuideMsgHandler.Instance.OnGS2CGuideRewardRet);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_INIT_FRIENDS_LIST_RET, FriendMsgHandle.Instance.OnGS2CRequestFriendListRet);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_REQUEST_ADD_FRIENDS_RET, FriendMsgHandle.Instance.OnGS2CRequestAddFriendRet);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_REMOVE_FRIENDSS_LIST_RET, FriendMsgHandle.Instance.OnGS2CRemoveFriendPlayerBaseInfo);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_ADD_FRIENDS_LIST_RET, FriendMsgHandle.Instance.OnGS2CAddFriendPlayerBaseInfo);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_REMOVE_REQUEST_FRIENDSS_LIST_RET, FriendMsgHandle.Instance.OnGS2CRemoveRequestSelfPlayerBaseInfo);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_ADD_REQUEST_FRIENDSS_LIST_RET, FriendMsgHandle.Instance.OnGS2CAddRequestSelfPlayerBaseInfo);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_PROCESS_MANAGE_FRIENDS_RET, FriendMsgHandle.Instance.OnGS2CProcessManageFriendsRet);
        RegisterMessageHandler((int)PACKETID.GAME_PID_CS_G2C_BATTLE_WITH_FRIENDS_RET, FriendMsgHandle.Instance.OnGS2CBattleWithFriendRequest);
        RegisterMessageHandler((int)(PACKETID.GAME_PID_CS_G2C_CANCEL_BATTLE_WITH_FRIENDS_RET), FriendMsgHandle.Instance.OnGS2CCancelBattleWithFriendRequest);
        RegisterMessageHandler((int)(PACKETID.GAME_PID_CS_G2C_REWARD_INFO), PlayerMsgHandler.Instance.OnGS2CRewardInfo);
    }

    public string GetCurTime()
    {
        // The tick is treated as seconds, shifted by 28800 s (eight hours) and multiplied by
        // 10,000,000 to get DateTime ticks. Only hour, minute and second are used. The 1970 epoch
        // falls on a day boundary, so leaving out the epoch offset does not change the time of
        // day. Example: CurTick_ = 0 gives 08:00:00.
        DateTime curTime = new DateTime((CurTick_ + 28800) * 10000000);    // 8小时(UTC)
        string strCurTime = string.Format("{0:00}:{1:00}:{2:00}", curTime.Hour, curTime.Minute, curTime.Second);
        return strCurTime;
    }

    public string GetCurDate()
    {
        DateTime curDate = new DateTime(1970, 1, 1, 0, 0, 0, 0);
        // Same shift as GetCurTime plus the ticks of 1970-01-01, so the date is read from an
        // epoch-based value. Example: CurTick_ = 57600 gives 57600 + 28800 = 86400 s, which is
        // 1970-01-02.
        DateTime cur = new DateTime((CurTick_ + 28800) * 10000000 + curDate.Ticks);

        string strCurTime = string.Format("{0:0000}-{1:00}-{2:00}", cur.Year, cur.Month, cur.Day);
        return strCurTime;
    }

    public void OnNetworkReconnectFailed(TcpNetworkEvent ev)
    {
        // Subscribed to the game connection's ConnectFailed event, which OnDisconnectedGameServer
        // raises after the reconnect limit. It shows a waiting panel with argument 20 if none is
        // shown, then the disconnect panel.
        if (false == UIManager.IsInShownList("WaitingPanel"))
        {
            UIManager.OnShowWindow<WaitingPanel>(UIWindowShowMode.DoNothing_SecondWindow, new object[] { (UInt32)20 });
        }

        UIManager.OnShowWindow<NetDisconnectPanel>(UIWindowShowMode.DoNothing_FirstWindow, new object[] { });
    }

    public void OnConnectedGateServer(TcpNetworkEvent ev)
    {
        // Ignores events whose ID is not the current gate connection; otherwise it runs and clears
        // the stored gate callback once.
        if (GateSrvTcpConn_ == null || GateSrvTcpConn_.ID != ev.TcpNetworkID)
        {
            GameLog.LogError("OnConnectedGateServer error!");
            return;
        }

        if (null != GateConnectedCB_)
        {
            GateConnectedCB_();
            GateConnectedCB_ = null;
        }
    }

    public void OnDisconnectedGateServer(TcpNetworkEvent ev)
    {
        if (GateSrvTcpConn_ == null || GateSrvTcpConn_.ID != ev.TcpNetworkID)
        {
            GameLog.LogError("OnDisconnectedGateServer error!");
            return;
        }

        // The login panel is told the gate connect failed only when the game server is also down,
        // with a flag saying whether DisconnectGateServer caused it.
        if (!GameSrvTcpConn_.IsConnected())
        {
            dordetec.EventDispatcher.TriggerEvent<bool>("LoginPanel.ProcConnectGateServerFailed", IsManualDisconnectGateServer_);
        }

        // Cleared afterwards, so the next disconnect counts as unrequested unless
        // DisconnectGateServer sets the flag again.
        IsManualDisconnectGateServer_ = false;
    }

    public void OnConnectedGameServer(TcpNetworkEvent ev)
    {
        if (GameSrvTcpConn_ == null || GameSrvTcpConn_.ID != ev.TcpNetworkID)
        {
            GameLog.LogError("OnConnectedGameServer error!");
            return;
        }

        // On game connect it cancels any pending reconnect timer and marks the server connected.
        // It closes the waiting, connecting and disconnect panels and runs the one-shot callback;
        // after a reconnect, that callback sends the reconnect message set in OnGSReconnectTimer.
        // Finally it resets the connection's reconnect state.
        dordetec.TimerHeap.DelTimer(ReconnectTimerID_);
        IsConnectGameServer_ = true;
        UIManager.OnCloseWindow<WaitingPanel>(new object[] { });
        UIManager.OnCloseWindow<NetConnectPanel>(new object[] { });
        UIManager.OnCloseWindow<NetDisconnectPanel>(new object[] { });

        if (null != GameConnectedCB_)
        {
            GameConnectedCB_();
            GameConnectedCB_ = null;
        }

        GameSrvTcpConn_.ResetReconnectState();
    }

    public IEnumerator ProcDisconnectGameServerOnCreateRole()
    {
        // Used when the game server drops during role creation: waits two seconds, then returns to
        // login.
        yield return new WaitForSeconds(2);
        OnReLoginAtCurrentUI();
    }

    public void OnDisconnectedGameServer(TcpNetworkEvent ev)
    {
        if (GameSrvTcpConn_ == null || GameSrvTcpConn_.ID != ev.TcpNetworkID)
        {
            GameLog.LogError("OnDisconnectedGameServer error!");
            return;
        }

        // In CREATROLE a game server disconnect returns to login after two seconds, leaving the
        // connected flag for the relogin to clear. Otherwise, past the reconnect limit, it raises
        // ConnectFailed for this connection, which reaches OnNetworkReconnectFailed. Below the
        // limit it cancels the old timer and, only in GAMING without a kick-off, shows the
        // connecting panel and schedules OnGSReconnectTimer after
        // NetworkManager.ReconnectIntervalMS.
        if (GameState_ == e_GameState.CREATROLE)
        {
            StartCoroutine(ProcDisconnectGameServerOnCreateRole());
            return;
        }
        
        IsConnectGameServer_ = false;
        if (GameSrvTcpConn_.IsMaxReconnect())
        {
            string strevent = string.Format("{0}_{1}", "Network.ConnectFailed", GameSrvTcpConn_.ID);
            dordetec.EventDispatcher.TriggerEvent<TcpNetworkEvent>(strevent, ev);
            return;
        }

        dordetec.TimerHeap.DelTimer(ReconnectTimerID_);

        if (IsKickoff_ || GameState_ != e_GameState.GAMING)
        {
            return;
        }

        // 开始重连
        if (!UIManager.IsInShownList("NetConnectPanel"))
        {
            UIManager.OnShowWindow<NetConnectPanel>(UIWindowShowMode.DoNothing_SecondWindow, new object[] { });
        }

        ReconnectTimerID_ = dordetec.TimerHeap.AddTimer<TcpNetworkEvent>((UInt32)NetworkManager.ReconnectIntervalMS, 0, OnGSReconnectTimer, ev);
    }

    public void OnGSReconnectTimer(TcpNetworkEvent ev)
    {
        // Stores a callback that sends the reconnect message before calling Reconnect, so
        // OnConnectedGameServer sends it once the connection is back.
        if (GameSrvTcpConn_ != null)
        {
            GameConnectedCB_ = () =>
            {
                LoginManager.Instance.SendReconnectGSMsg();
            };

            GameLog.LogError("启动重连!");
            GameSrvTcpConn_.Reconnect();            
        }
    }

    public bool SendToGS(int id, object msg)
    {
        // Each send helper returns false and logs the id when its connection is missing or not
        // connected; otherwise it returns the result of Send.
        if (null == GameSrvTcpConn_ || !GameSrvTcpConn_.IsConnected())
        {
            GameLog.LogError(string.Format("游戏服务器网络断开，不能发送消息[msgid:{0}]", id));
            return false;
        }

        return GameSrvTcpConn_.Send(id, msg);
    }

    public bool SendToGAS(int id, object msg)
    {
        if (null == GateSrvTcpConn_ || !GateSrvTcpConn_.IsConnected())
        {
            GameLog.LogError(string.Format("网关服务器网络断开，不能发送消息[msgid:{0}]", id));
            return false;
        }

        return GateSrvTcpConn_.Send(id, msg);
    }

    public bool SendToLS(int id, object msg)
    {
        if (null == LogSrvTcpConn_ || !LogSrvTcpConn_.IsConnected())
        {
            GameLog.LogError(string.Format("日志网络断开，不能发送消息[msgid:{0}]", id));
            return false;
        }

        return LogSrvTcpConn_.Send(id, msg);
    }

    private void RegisterMessageHandler(int pid, PacketHandle hander)
    {
        // Duplicate ids are ignored silently, leaving the first handler in place.
        if (MsgHandleDic_.ContainsKey(pid))
        {
            return;
        }

        MsgHandleDic_.Add(pid, hander);
    }


    private void InitNetwork()
    {
        // Connections are created first because their IDs form the event names; for example, a
        // connection with ID 3 gets "Network.ConnectSuccessed_3". The game connection listens for
        // success, failure and disconnect, while the gate connection listens only for success and
        // disconnect.
        GameSrvTcpConn_ = NetworkManager.CreateTcpConn();
        GateSrvTcpConn_ = NetworkManager.CreateTcpConn();
        LogSrvTcpConn_ = NetworkManager.CreateTcpConn();

        string strevent = string.Format("{0}_{1}", "Network.ConnectSuccessed", GameSrvTcpConn_.ID);
        string strevent2 = string.Format("{0}_{1}", "Network.ConnectFailed", GameSrvTcpConn_.ID);
        string strevent3 = string.Format("{0}_{1}", "Network.ConnectDisconnected", GameSrvTcpConn_.ID);
        dordetec.EventDispatcher.AddEventListener<TcpNetworkEvent>(strevent, OnConnectedGameServer);
        dordetec.EventDispatcher.AddEventListener<TcpNetworkEvent>(strevent2, OnNetworkReconnectFailed);
        dordetec.EventDispatcher.AddEventListener<TcpNetworkEvent>(strevent3, OnDisconnectedGameServer);

        strevent = string.Format("{0}_{1}", "Network.ConnectSuccessed", GateSrvTcpConn_.ID);
        strevent2 = string.Format("{0}_{1}", "Network.ConnectFailed", GateSrvTcpConn_.ID);
        strevent3 = string.Format("{0}_{1}", "Network.ConnectDisconnected", GateSrvTcpConn_.ID);
        dordetec.EventDispatcher.AddEventListener<TcpNetworkEvent>(strevent, OnConnectedGateServer);
        dordetec.EventDispatcher.AddEventListener<TcpNetworkEvent>(strevent3, OnDisconnectedGateServer);

    }

    private void DestroyNetwork()
    {
        GameSrvTcpConn_.DisConnect();
        GateSrvTcpConn_.DisConnect();
        LogSrvTcpConn_.DisConnect();

        string strevent = string.Format("{0}_{1}", "Network.ConnectSuccessed", GameSrvTcpConn_.ID);
        string strevent2 = string.Format("{0}_{1}", "Network.ConnectFailed", GameSrvTcpConn_.ID);
        string strevent3 = string.Format("{0}_{1}", "Network.ConnectDisconnected", GameSrvTcpConn_.ID);
        dordetec.EventDispatcher.RemoveEventListener<TcpNetworkEvent>(strevent, OnConnectedGameServer);
        dordetec.EventDispatcher.RemoveEventListener<TcpNetworkEvent>(strevent2, OnNetworkReconnectFailed);
        dordetec.EventDispatcher.RemoveEventListener<TcpNetworkEvent>(strevent3, OnDisconnectedGameServer);

        strevent3 = string.Format("{0}_{1}", "Network.ConnectDisconnected", GateSrvTcpConn_.ID);
        dordetec.EventDispatcher.RemoveEventListener<TcpNetworkEvent>(strevent3, OnDisconnectedGateServer);

        strevent = string.Format("{0}_{1}", "Network.ConnectSuccessed", GateSrvTcpConn_.ID);
        dordetec.EventDispatcher.RemoveEventListener<TcpNetworkEvent>(strevent, OnConnectedGateServer);
    }

    public void ConnectGameServer(string addr, UInt16 port, NetConnectCallback cb = null)
    {
        // Clears unsent messages and starts connecting. The callback is stored only when one is
        // given, so passing null keeps any callback already waiting; ConnectGateServer below works
        // the same way for the gate.
        GameSrvTcpConn_.ClearWillSendMessage();
        GameLog.Log(string.Format("连接游戏服务器[{0}:{1}]", addr, port));
        GameSrvTcpConn_.Connect(addr, port);
        if (null != cb)
        {
            GameLog.LogError(string.Format("添加游戏服务器回调！"));
            GameConnectedCB_ = cb;
        }
    }

    public bool IsGateConnected()
    {
        if (null == GateSrvTcpConn_)
        {
            return false;
        }

        return GateSrvTcpConn_.IsConnected();
    }

    public void ConnectGateServer(string addr, UInt16 port, NetConnectCallback cb = null)
    {
        GateSrvTcpConn_.ClearWillSendMessage();
        GameLog.Log(string.Format("连接网关服务器[{0}:{1}]", addr, port));
        GateSrvTcpConn_.Connect(addr, port);

        if (null != cb)
        {
            GateConnectedCB_ = cb;
        }
    }

    public void DisconnectGateServer()
    {
        // The manual flag is set before disconnecting so OnDisconnectedGateServer can report this
        // disconnect as requested.
        IsManualDisconnectGateServer_ = true;
        if (null != GateSrvTcpConn_)
        {
            GateSrvTcpConn_.DisConnect();
        }
    }

    public void DisconnectGameServer()
    {
        if (null != GameSrvTcpConn_)
        {
            GameSrvTcpConn_.DisConnect();
        }
    }

    public void DisconnectLogServer()
    {
        if (null != LogSrvTcpConn_)
        {
            LogSrvTcpConn_.DisConnect();
        }
    }

    public bool IsConnectGameServer()
    {
        return IsConnectGameServer_;
    }

    public void ProcKickoffLogic(GS2CKickOff msg)
    {       
        // The kick-off flag is set first so OnDisconnectedGameServer does not schedule a
        // reconnect. The kick-off wait and status countdown both start from the message's
        // interval, the status tip shows the reason, and the game server is disconnected. The
        // coroutine then relogs after that many seconds.
        IsKickoff_ = true;
        NextReconnectInterval_ = msg.ReconnectInterval;
        ResetStatusTipCountdownSecs(msg.ReconnectInterval);
        UIManager.OnShowWindow<StatusTipPanel>(UIWindowShowMode.DoNothing_SecondWindow, new object[] {
            e_StatusTipType.KickOff, msg.Reason, msg.ReconnectInterval});
        DisconnectGameServer();
        StartCoroutine(ProcKickoffLogicCoroutine(msg.ReconnectInterval));
    }

    public IEnumerator ProcKickoffLogicCoroutine(int reconnectInterval)
    {
        // Waits the given seconds, returns to login, and only then clears the kick-off flag.
        yield return new WaitForSeconds(reconnectInterval);
        OnReLoginAtCurrentUI();
        IsKickoff_ = false;
    }

    // 当前服务器时间随本地时间流失而更新，不用同步
    public Int64 GetTodayCurTick()
    {
        // Adds eight hours (28800 s) to the current tick, the same shift GetCurTime and GetCurDate
        // use.
        Int64 todayCurTick = GameLogic.Instance.GetCurTick() + 8 * 3600; //化为北京时间计算
        return todayCurTick;
    }
}
