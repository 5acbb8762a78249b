using System.IO;
using ProtoBuf;
using pb;
using dordetec;

/// <summary>
/// Tutorial messages. The server names the next guide, which the home screen opens once the
/// player's level reaches that guide's GuideOpenLev (UIHomeManager.CheckGuide); GuideMask reports
/// a finished guide and asks for the reward of a guide battle.
/// </summary>
public class GuideMsgHandler
{
    public static readonly GuideMsgHandler Instance = new GuideMsgHandler();

    #region Server messages
    public void OnGS2CNextGuideID(int pid, byte[] msgBuf, int msgSize)
    {
        GameLog.Log("OnGS2CNextGuideID");
        Stream stream = new MemoryStream(msgBuf);
        GS2CNextGuideID msg = Serializer.Deserialize<GS2CNextGuideID>(stream);

        GuideDataManager guideMgr = Player.Instance.GuideDataMgr;
        // The new guide's steps are read from its first one, not past the last battle's reward.
        guideMgr.HasGetGuideBattleReward_ = false;
        guideMgr.SetCurGuideID(msg.NextGuideID);
        // An ID with no config (all guides done) leaves the guide closed.
        if (guideMgr.CurGuideData_ == null || guideMgr.CurGuideData_.Count == 0)
        {
            return;
        }
        // A guide without an opening level starts as soon as the home screen can show it.
        int openLev = guideMgr.CurGuideData_[0].GetConfigData().GuideOpenLev;
        if (openLev > 0)
        {
            guideMgr.SetCurLimiteLevel(openLev);
        }
        else
        {
            guideMgr.StartingGuiding_ = true;
        }
    }

    /// <summary>
    /// The reward is shown by GuideMask; while the level-up popup is open it is kept until the
    /// popup closes (GrowLevTipPanel).
    /// </summary>
    public void OnGS2CGuideRewardRet(int pid, byte[] msgBuf, int msgSize)
    {
        GameLog.Log("OnGS2CGuideRewardRet");
        Stream stream = new MemoryStream(msgBuf);
        GS2CGuideRewardRet msg = Serializer.Deserialize<GS2CGuideRewardRet>(stream);

        GuideDataManager guideMgr = Player.Instance.GuideDataMgr;
        guideMgr.GuideBattlerRewardMoney_ = msg.RewardMoney;
        guideMgr.GuideBattlerRewardExp_ = msg.RewardExp;
        if (PlayerMsgHandler.Instance.IsGrowLev())
        {
            guideMgr.IsNeedShowGrowLevUI_ = true;
        }
        else
        {
            EventDispatcher.TriggerEvent<int, int>("GuideMask.GuideRewardRet", msg.RewardExp, msg.RewardMoney);
        }
    }
    #endregion

    #region Requests to the game server
    public void OnC2GSCurFinishedGuiedID(int guideId)
    {
        C2GSCurFinishedGuiedID msg = new C2GSCurFinishedGuiedID();
        msg.GuideID = guideId;
        GameLogic.Instance.SendToGS((int)MsgDef.C2GSCurFinishedGuiedID, msg);
    }

    public void OnC2GSRequestGuideReward(int guideId, int rewardId)
    {
        C2GSRequestGuideReward msg = new C2GSRequestGuideReward();
        msg.GuideID = guideId;
        msg.RewardID = rewardId;
        GameLogic.Instance.SendToGS((int)MsgDef.C2GSRequestGuideReward, msg);
    }
    #endregion
}
