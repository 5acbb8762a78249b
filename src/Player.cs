/*
 * Holds the logged-in player's profile on the client and builds most client-to-server requests,
 * passing each to GameLogic.Instance.SendToGS. InitPlayerData fills the profile from the server's
 * user info reply and seeds the sign-in manager, and the Update methods overwrite single fields as
 * later replies arrive. One manager per feature is created with the singleton, and ClearAllData
 * empties several of them. Two messages are kept between calls: the last login request, which
 * SendMsg_ReLogin resends, and a pending PVE settlement request that may be sent later from a
 * story callback. The TrackEvent methods report gameplay events to Analytics with the player's id,
 * name, level and game version.
 */
using System;
using System.Collections.Generic;
using pb;
using dordetec;

public class Player
{
    private Int32 Money_;
    private Int32 Exp_;
    private Int32 Lev_;
    private String Key_;
    private String Name_;
    private String OID_;
    private String HeadIcon_;
    /// <summary>
    /// Fire is both the starting value and the value ClearPlayerData restores.
    /// </summary>
    private e_Faction Faction_ = e_Faction.Fire;
    private Int32 PvpBattleCount_;
    private Int32 PvpWinCount_;
    private Int64 CreateRoleTime_;

    /// <summary>
    /// The feature managers live as long as the singleton. ClearAllData empties some of them but
    /// never replaces them.
    /// </summary>
    public GuideDataManager GuideDataMgr = new GuideDataManager();
    public TaskManager TaskMgr = new TaskManager();
    public CommodityDataManager CommodityDataMgr = new CommodityDataManager();
    public ItemDataManager ItemDataMgr = new ItemDataManager();
    public MailDataManager MailDataMgr = new MailDataManager();
    public SigninDataManager SignMgr = new SigninDataManager();
    public PvpPracticeManager PvpPracticeMgr = new PvpPracticeManager();
    public AnnouncementDataManager AnnouncementDataMgr = new AnnouncementDataManager();
    public FriendDataMgr FriendDataMgr = new FriendDataMgr();

    public static readonly Player Instance = new Player();

    /// <summary>
    /// Holds the last login request so SendMsg_ReLogin can resend it. It stays null until
    /// SendMsg_C2GSLogin has run once.
    /// </summary>
    private C2GSLogin ReLoginMsg_;
    /// <summary>
    /// Holds the PVE settlement request between SendMsg_C2GSRequestPveAccount and the moment it is
    /// actually sent. The send callback sets it back to null.
    /// </summary>
    private C2GSRequestPveAccount C2GSRequestPveAccountMsg_;

    /// <summary>
    /// InitPlayerData sets this equal to Money_, and afterwards only SetLastMoney changes it.
    /// UpdateMoney therefore leaves the two values apart until a caller syncs them.
    /// </summary>
    private int LastMoney_ = 0;

    /// <summary>
    /// Copies the server's user info into the profile fields and always returns true. Key_ is not
    /// touched here, so it keeps whatever SetLoginInfo stored.
    /// </summary>
    public bool InitPlayerData(GS2CReqUserInfoRet info)
    {
        OID_ = info.OID;
        Name_ = info.Name;
        Money_ = info.Money;
        LastMoney_ = Money_;
        HeadIcon_ = info.HeadIcon;
        Exp_ = info.Exp;
        Lev_ = info.Lev;
        Faction_ = (e_Faction)info.Faction;
        PvpBattleCount_ = info.PvpBattleCount;
        PvpWinCount_ = info.PvpWinCount;
        // The sign-in list is rebuilt from the server's day count and last sign-in date each time
        // the profile is loaded.
        SignMgr.UpdateSignInInfo(info.CurSigninDays, info.LastSigninDate);
        CreateRoleTime_ = info.CreateTick;

        return true;
    }
    /// <summary>
    /// Resets only the faction and the PVP counters. Name, money, level, experience and the feature
    /// managers keep their values.
    /// </summary>
    public void ClearPlayerData()
    {
        Faction_ = e_Faction.Fire;
        PvpBattleCount_ = 0;
        PvpWinCount_ = 0;
    }

    public Int64 GetCreateRoleTime()
    {
        return CreateRoleTime_;
    }
    public void RefreshAndroidTiliValue(int value)
    {
    }

    public String GetName()
    {
        return Name_;
    }
    public String GetHeadIcon()
    {
        return HeadIcon_;
    }
    public String GetOID()
    {
        return OID_;
    }
    public String GetKey()
    {
        return Key_;
    }
    public Int32 GetMoney()
    {
        return Money_;
    }
    public void UpdateMoney(Int32 money)
    {
        Money_ = money;
    }
    /// <summary>
    /// SendMsg_C2GSLogin reads these credentials, so this must be called before logging in.
    /// </summary>
    public void SetLoginInfo(String oid, String key)
    {
        OID_ = oid;
        Key_ = key;
    }
    public void UpdateLev(Int32 lev)
    {
        Lev_ = lev;
    }
    public Int32 GetLev()
    {
        return Lev_;
    }
    public void UpdateExp(Int32 exp)
    {
        Exp_ = exp;
    }
    public Int32 GetExp()
    {
        return Exp_;
    }
    public e_Faction GetFaction()
    {
        return Faction_;
    }
    /// <summary>
    /// Name, head icon and faction are copied only when isNew is true. For an existing account the
    /// parameter defaults are never sent.
    /// </summary>
    public void SendMsg_C2GSLogin(Boolean isNew, String headIcon="", Int32 faction =0, String  name="")
    {
        C2GSLogin msg = new C2GSLogin();
        msg.OID = OID_;
        msg.Key = Key_;
        msg.IsNew = isNew;
        if (isNew)
        {
            msg.Name = name;
            msg.HeadIcon = headIcon;
            msg.Faction = faction;
        }
        msg.IsReLogin = false;

        // Stored so SendMsg_ReLogin can send this request again with IsReLogin set.
        ReLoginMsg_ = msg;
      
        GameLogic.Instance.SendToGS(MsgID.MsgID_C2GS_Login,msg);
    }

    public void SendMsg_C2GSTestAddExp()
    {
        C2GSTestAddExp msg = new C2GSTestAddExp();

        GameLogic.Instance.SendToGS(MsgID.MsgID_TestAddExp, msg);
    }

    /// <summary>
    /// Does nothing before the first login. Otherwise it turns the stored request into a relogin of
    /// an existing account, clearing IsNew even if the first login created the role.
    /// </summary>
    public void SendMsg_ReLogin()
    {
        if (ReLoginMsg_ != null)
        {
            ReLoginMsg_.IsReLogin = true;
            ReLoginMsg_.IsNew = false;
            GameLogic.Instance.SendToGS(MsgID.MsgID_C2GS_Login, ReLoginMsg_);
        }
    }

    public void SendMsg_SignInReward()
    {
        pb.C2GSSignInReward msg = new pb.C2GSSignInReward();
        GameLogic.Instance.SendToGS(MsgID.MsgID_REQUEST_SIGNIN, msg);
    }

    public void SendMsg_RequestName()
    {
        C2GSRequestName msg = new C2GSRequestName();
        GameLogic.Instance.SendToGS(MsgID.MsgID_C2GS_Request_Name, msg);
    }

    public void SendMsg_UpdatePlayerIcon(string oid)
    {
        C2GSUpdatePlayerIcon msg = new C2GSUpdatePlayerIcon();
        msg.IconOID = oid;
        GameLogic.Instance.SendToGS(MsgID.MsgID_C2GSUpdatePlayerIcon, msg);
    }
    /// <summary>
    /// Returns false when SendToGS reports failure and true otherwise.
    /// </summary>
    public bool SendMsg_C2GSShowExpression(string rivalOID, int expressionID)
    {
        C2GSShowExpression msg = new C2GSShowExpression();
        msg.RivalOID = rivalOID;
        msg.ExpressionID = expressionID;
        if (!GameLogic.Instance.SendToGS(MsgID.MsgID_C2GSShowExpression, msg))
        {
            return false;
        }
        return true;
    }

    //发送发条码请求
    public void SendMsg_ExchangeGifts(string exchangeCode)
    {
        C2GSExchangeGiftsCode msg = new C2GSExchangeGiftsCode();
        msg.ExchangeCode = exchangeCode;
        GameLogic.Instance.SendToGS(MsgID.MsgID_C2GSExchangeGiftsCode, msg);
    }


    public void OnEnterGame()
    {
    }
    /// <summary>
    /// Sends the new PVP status and then reacts on the client. WaitingForBattle resets the
    /// status-tip countdown to the configured match timeout and shows the matching tip panel.
    /// NotInPvpRoom is tracked as a PVP_Finished event with isCancelMatch set to true.
    /// </summary>
    public void SendMsg_PvpBattleStatus(PvpBattleStatus status, PvpBattleMode mode, e_Faction faction = e_Faction.None)
    {
        GameLog.Log("SendMsg_PvpBattleStatus:" + status);
        C2GSPvpBattleStatus msg = new C2GSPvpBattleStatus();
        msg.PvpStatus = status;
        msg.BattleMode = mode;
        // Faction is None when the caller leaves it out.
        msg.Faction = (int)faction;
        GameLogic.Instance.SendToGS(MsgID.MsgID_C2GSPvpBattleStatus, msg);

        if (status == PvpBattleStatus.WaitingForBattle)
        {
            GameLogic.Instance.ResetStatusTipCountdownSecs(GameConfig.Instance.GetMatchPlayerTimeOut());
            UIManager.OnShowWindow<StatusTipPanel>(UIWindowShowMode.DoNothing_SecondWindow, e_StatusTipType.MatchPlayer, mode);
        }

        if (status == PvpBattleStatus.NotInPvpRoom)
        {
            Player.Instance.TrackEvent_PVP_Finished(mode, true, false, false);
        }
    }
    /// <summary>
    /// Builds a PVP attack from the rival id and NPC flag in BattleActorManager, this side's three
    /// score parts, and the row and column of each attached block. Returns the result of SendToGS.
    /// </summary>
    public Boolean SendMsg_PvpAttack(e_ShapeType shapeType, List<Block> attchBlockList,//随机类型和随机出来的方块
         Boolean isGameOver, ScoresData selfScoresData, e_Faction faction)
    {
        GameLog.Log("SendMsg_PvpAttack");
        C2GSPvpAttack msg = new C2GSPvpAttack();
        msg.RivalOID = BattleActorManager.Instance.GetRivalOID();
        msg.Faction = (Int32)faction;
        msg.ShapeType = (Int32)shapeType;
        msg.IsGameOver = isGameOver;
        msg.SelfScoresData = new BattleScoresData();
        msg.SelfScoresData.BaseScores = selfScoresData.GetBaseScores();
        msg.SelfScoresData.ObstructRivalScores = selfScoresData.GetObstructsRivalScores();
        msg.SelfScoresData.AdditionalRewardScores = selfScoresData.GetAdditionalRewardScores();

		msg.IsRivalNpcPlayer = BattleActorManager.Instance.IsRivalNpcPlayer();

        // A null block list is allowed and sends the attack with an empty block list.
        if (null != attchBlockList)
        {
            for (Int32 i = 0; i < attchBlockList.Count; ++i)
            {
                Block b = attchBlockList[i];
                BlockCoordinate bc = b.GetCoordinate();
                BlockData bd = new BlockData();
                bd.Row = bc.Row;
                bd.Column = bc.Column;
                msg.BlockList.Add(bd);
            }
        }
        return GameLogic.Instance.SendToGS(MsgID.MsgID_PVP_Attack, msg);
    }

    public void SendMsg_RequestRankList(PvpBattleMode mode)
    {
        C2GSRequestRankList msg = new C2GSRequestRankList();
        msg.BattleMode = mode;
        GameLogic.Instance.SendToGS(MsgID.MsgID_REQUEST_RANK_LIST, msg);
    }

    public void SendMsg_ReceiveTaskReward(string taskOID)
    {
        C2GSReceiveTaskReward msg = new C2GSReceiveTaskReward();
        msg.OID = taskOID;
        GameLogic.Instance.SendToGS(MsgID.MsgID_REQUEST_TASK_REWARD, msg);
    }

    public void SendMsg_C2GSPurchaseItem(int commodityId, int count)
    {
        GameLog.Log("SendMsg_C2GSPurchaseItem:" + commodityId + "   " + count);
        C2GSPurchaseCommodity msg = new C2GSPurchaseCommodity();
        msg.CommodityID = commodityId;
        msg.CommodityNum = count;
        GameLogic.Instance.SendToGS(MsgID.MsgID_BuyItem, msg);
    }

    public void SendMsg_C2GSUseItem(int itemID, int freezonShapeId, bool isGuide)
    {
        C2GSUseItem msg = new C2GSUseItem();
        msg.ItemID = itemID;
        msg.FreezonedBoardFrameShapeID = freezonShapeId;
        msg.IsInGuide = isGuide;
        GameLogic.Instance.SendToGS(MsgID.MsgID_UseItem, msg);
    }

    /// <summary>
    /// Builds the PVE settlement request and sends it either at once or after a post-battle story.
    /// The story runs only in stage mode, with stage data, on a win without surrender, on a stage
    /// not yet passed. It receives SendMsg_C2GSRequestPveAccountCallBack to call when it ends. In
    /// every other case the callback runs directly. Example: winning a stage for the first time
    /// waits for the story, while replaying a passed stage or losing sends immediately.
    /// </summary>
    public void SendMsg_C2GSRequestPveAccount(PveBattleMode battleMode, Boolean isWin, BattleScoresData playerScoresData, BattleScoresData computerScoresData, Boolean isPlayerSurrender, PveStageData stageData, e_Difficulty difficulty)
    {
        GameLog.Log("SendMsg_C2GSRequestPveAccount");
        C2GSRequestPveAccount msg = new C2GSRequestPveAccount();
        msg.BattleMode = battleMode;
        msg.IsWin = isWin;
        msg.PlayerScoresData = playerScoresData;
        msg.ComputerScoresData = computerScoresData;
        msg.IsPlayerSurrender = isPlayerSurrender;
        if (stageData != null)
        {
            msg.StageID = stageData.GetID();
        }
        else
        {
            // StageID is 0 when no stage data is given, for example in non-stage modes.
            msg.StageID = 0;
        }
        List<C2GSRequestPveAccount.PveBattleData> bds = BattleActorManager.Instance.GetPveSimPlacedBoardListData();
        for (int i = 0; i < bds.Count; ++i)
            msg.BattleDataList.Add(bds[i]);
        // Kept in a field because sending may happen later, from the story callback, after this
        // method has returned.
        C2GSRequestPveAccountMsg_ = msg;

		Boolean isSendTriggerStory = false;
        if (msg.BattleMode == PveBattleMode.Mode_Stage && stageData != null && !isPlayerSurrender && !stageData.HasPassed())
        {
            if (isWin)
            {
                isSendTriggerStory = true;
                if (isSendTriggerStory)
                {
                    EventDispatcher.TriggerEvent<int, e_StoryAppearPosition, e_StoryBattleStatus, Action>("StoryLogicObject.StartStoryLogicByStageLevID", msg.StageID, e_StoryAppearPosition.BattleUI, e_StoryBattleStatus.After_Battle, SendMsg_C2GSRequestPveAccountCallBack);
                }
            }
        }

		// This is the branch taken when no story was started, so the settlement is still sent
		// exactly once.
		if (!isSendTriggerStory)
		{
			SendMsg_C2GSRequestPveAccountCallBack();
		}

        // Tracking runs right away, whether or not sending waits for the story.
        Player.Instance.TrackEvent_PVE_Finished(msg.BattleMode, msg.IsWin, msg.IsPlayerSurrender, msg.StageID, difficulty);
    }

    /// <summary>
    /// Sends the stored settlement and then clears the field, so each stored request goes out once.
    /// </summary>
    private void SendMsg_C2GSRequestPveAccountCallBack()
    {
        GameLogic.Instance.SendToGS(MsgID.MsgID_RequestPveAccount, C2GSRequestPveAccountMsg_);
        C2GSRequestPveAccountMsg_ = null;
    }
    /// <summary>
    /// Builds and sends the same request as SendMsg_RequestName.
    /// </summary>
    public void SendMsg_C2GSRequestName(){
        C2GSRequestName msg = new C2GSRequestName();
        GameLogic.Instance.SendToGS(MsgID.MsgID_C2GS_Request_Name, msg);
    }
    public void SendMsg_ReadMail(String mailOID)
    {
        C2GSReadMail msg = new C2GSReadMail();
        msg.MailOID = mailOID;
        GameLogic.Instance.SendToGS(MsgID.MsgID_ReadMail, msg);
        
    }
    public void SendMsg_ReceiveAppendix(String mailOID)
    {
        C2GSReceiveAppendix msg = new C2GSReceiveAppendix();
        msg.MailOID = mailOID;
        GameLogic.Instance.SendToGS(MsgID.MsgID_ReceiveAppendix, msg);
    }
    public void SendMsg_DeleteMail(C2GSDeleteMail.DELETETYPE deleteType,MAILTYPE mailType, string MailOID = "")
    {
        C2GSDeleteMail msg = new C2GSDeleteMail();
        msg.DelType = deleteType;
        msg.MailType = mailType;
        msg.MailOID = MailOID;
        GameLogic.Instance.SendToGS(MsgID.MsgID_DeleteMail, msg);
    }

	public Int32 GetLastMoney()
	{
		return LastMoney_;
	}

	public void SetLastMoney(Int32 value)
	{
		LastMoney_ = value;		
	}

    public void UpdatePvpBattleCount(Int32 pvpBattleCount)
    {
        PvpBattleCount_ = pvpBattleCount;
    }

    public void UpdatePvpWinCount(Int32 pvpWinCount)
    {
        PvpWinCount_ = pvpWinCount;
    }
    public Int32 GetPvpBattleCount(){ return PvpBattleCount_; }
    public Int32 GetPvpWinCount(){ return PvpWinCount_; }
    
    //清除玩家数据
    public void ClearAllData()
    {
        ItemDataMgr.Clear();
        FriendDataMgr.Clear();
        MailDataMgr.ClearAllMailData();
        TaskMgr.ClearAllTaskData();
        SignMgr.Clear();
    }

    /// <summary>
    /// Maps a faction to a 50x50 sprite name. Any faction not listed, such as None, gets the same
    /// green sprite as Air.
    /// </summary>
    public string GetFactionSpriteNameByType(e_Faction type)
    {
        string spriteName;
        switch (type)
        {
            case e_Faction.Air:
                spriteName = "green_50x50";
                break;
            case e_Faction.Earth:
                spriteName = "brown_50x50";
                break;
            case e_Faction.Fire:
                spriteName = "red_50x50";
                break;
            case e_Faction.Water:
                spriteName = "blue_50x50";
                break;
            default:
                spriteName = "green_50x50";
                break;
        }
        return spriteName;
    }

    /// <summary>
    /// Each tracking call sends a new parameter dictionary to Analytics.TrackEvent. The dictionary
    /// keys are the field names reported, so renaming a key changes the analytics data.
    /// </summary>
    public void TrackEvent_NewbieGuide(int guideID)
    {
        string eventName = "NewbieGuide";
        Dictionary<string, object> eventParameters = new Dictionary<string, object>();
        eventParameters.Add("PlayerOID", OID_);
        eventParameters.Add("PlayerName", Name_);
        eventParameters.Add("GuideID", guideID);
        eventParameters.Add("Ver", GameVersion.Instance.GetGameVersion());
        Analytics.TrackEvent(eventName, eventParameters);
    }

    /// <summary>
    /// PVP events always report OperationType as e_Difficulty.None.
    /// </summary>
    public void TrackEvent_PVP_Clicked(PvpBattleMode battleMode)
    {
        string eventName = "PVP_Clicked";
        Dictionary<string, object> eventParameters = new Dictionary<string, object>();
        eventParameters.Add("PvpBattleMode", battleMode);
        eventParameters.Add("PlayerOID", OID_);
        eventParameters.Add("PlayerName", Name_);
        eventParameters.Add("PlayerLev", Lev_); 
        eventParameters.Add("OperationType", e_Difficulty.None);
        eventParameters.Add("Ver", GameVersion.Instance.GetGameVersion());
        Analytics.TrackEvent(eventName, eventParameters);
    }

    /// <summary>
    /// Called from SendMsg_PvpBattleStatus with isCancelMatch true when the player leaves the PVP
    /// room.
    /// </summary>
    public void TrackEvent_PVP_Finished(PvpBattleMode battleMode, bool isCancelMatch, bool isWin, bool isSurrender)
    {
        string eventName = "PVP_Finished";
        Dictionary<string, object> eventParameters = new Dictionary<string, object>();
        eventParameters.Add("PvpBattleMode", battleMode);
        eventParameters.Add("PlayerOID", OID_);
        eventParameters.Add("PlayerName", Name_);
        eventParameters.Add("PlayerLev", Lev_);
        eventParameters.Add("IsCancelMatch", isCancelMatch);
        eventParameters.Add("IsWin:", isWin);
        eventParameters.Add("IsSurrender", isSurrender);
        eventParameters.Add("OperationType", e_Difficulty.None);
        eventParameters.Add("Ver", GameVersion.Instance.GetGameVersion());
        Analytics.TrackEvent(eventName, eventParameters);
    }

    /// <summary>
    /// stageID and difficulty default to 0 and None for modes that have no stage.
    /// </summary>
    public void TrackEvent_PVE_Clicked(PveBattleMode battleMode, int stageID = 0, e_Difficulty difficulty = e_Difficulty.None)
    {
        string eventName = "PVE_Clicked";
        Dictionary<string, object> eventParameters = new Dictionary<string, object>();
        eventParameters.Add("PveBattleMode", battleMode);
        eventParameters.Add("PlayerOID", OID_);
        eventParameters.Add("PlayerName", Name_);
        eventParameters.Add("PlayerLev", Lev_); 
        eventParameters.Add("StageID", stageID);
        eventParameters.Add("OperationType", difficulty);
        eventParameters.Add("Ver", GameVersion.Instance.GetGameVersion());
        Analytics.TrackEvent(eventName, eventParameters);
    }

    /// <summary>
    /// Called from SendMsg_C2GSRequestPveAccount with the values that went into the settlement
    /// request.
    /// </summary>
    public void TrackEvent_PVE_Finished(PveBattleMode battleMode, bool isWin, bool isSurrender, int stageID, e_Difficulty difficulty = e_Difficulty.None)
    {
        string eventName = "PVE_Finished";
        Dictionary<string, object> eventParameters = new Dictionary<string, object>();
        eventParameters.Add("PveBattleMode", battleMode);
        eventParameters.Add("PlayerOID", OID_);
        eventParameters.Add("PlayerName", Name_);
        eventParameters.Add("PlayerLev", Lev_);
        eventParameters.Add("IsWin:", isWin);
        eventParameters.Add("IsSurrender", isSurrender);
        eventParameters.Add("StageID", stageID);
        eventParameters.Add("OperationType", difficulty);
        eventParameters.Add("Ver", GameVersion.Instance.GetGameVersion());
        Analytics.TrackEvent(eventName, eventParameters);
    }
}
