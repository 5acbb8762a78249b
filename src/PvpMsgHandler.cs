/*
 * Decodes PvP messages from the game server with protobuf and turns each into state updates on
 * GameLogic or BattleActorManager, UI window changes, or named EventDispatcher events for
 * BattlePanel and RankPanel. Every handler parses the whole of msgBuf rather than msgSize bytes,
 * so the array must hold exactly one message. The account result is the one piece of state kept
 * between calls: OnGS2CNotifyPvpAccount stores it and ProcShowPvpAccountPanel shows and clears it.
 * This lets the panel wait while PlayerMsgHandler reports a level-up.
 */
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using pb;
using dordetec;


public class PvpMsgHandler
{
    /// <summary>
    /// Holds the pending account result. It is non-null only between the result's arrival and the
    /// next ProcShowPvpAccountPanel call that finds it.
    /// </summary>
    GS2CNotifyPvpAccount GS2CNotifyPvpAccountMsg_ = null;

    static public readonly PvpMsgHandler Instance = new PvpMsgHandler();
    public void OnGS2CSNotifyStartPvpBattle(int pid, byte[] msgBuf, int msgSize)
    {
        GameLog.Log("OnGS2CSNotifyStartPvpBattle");
        var stream = new MemoryStream(msgBuf);
        var data = Serializer.Deserialize<GS2CSNotifyStartPvpBattle>(stream);

        // The status tip is closed before the battle panel opens in Pvp mode with the start data.
        UIManager.OnCloseWindow<StatusTipPanel>();
        UIManager.OnShowWindow<BattlePanel>(UIWindowShowMode.DoNothing_SecondWindow, e_GameMode.Pvp, data);
    }

    public void OnGS2CNotifyRivalPvpAttack(int pid, byte[] msgBuf, int msgSize)
    {
        GameLog.Log("OnGS2CNotifyRivalPvpAttack");
        var stream = new MemoryStream(msgBuf);
        var data = Serializer.Deserialize<GS2CNotifyRivalPvpAttack>(stream);
        EventDispatcher.TriggerEvent<GS2CNotifyRivalPvpAttack>("BattlePanel.ProcRivalPvpAttack", data);
    }

    public void OnGS2CNotifyPvpBattleStatus(int pid, byte[] msgBuf, int msgSize)
    {
        var stream = new MemoryStream(msgBuf);
        var data = Serializer.Deserialize<GS2CNotifyPvpBattleStatus>(stream);
        GameLogic.Instance.UpdateCurTick(data.CurTick);
        var selfCamp = BattleActorManager.Instance.GetSelfCamp();
        GameLog.Log("OnGS2CNotifyRivalPvpBattleStatus["+(e_Camp)data.Camp+"], ["+data.PvpStatus+"]");

        // Camps are compared as ints because data.Camp is cast to e_Camp elsewhere. True means the
        // status concerns the local player's camp, and false means it concerns the other camp.
        var isself = (int)data.Camp == (int)selfCamp;

        BattleActorManager.Instance.UpdatePvpBattleStatus((e_Camp)data.Camp, data.PvpStatus);
        EventDispatcher.TriggerEvent<bool /*IsSelf*/, PvpBattleStatus>("BattlePanel.ProcRivalPvpBattleStatus", isself, data.PvpStatus);
    }


	//服务器发送 pvp模式结算操作
    public void OnGS2CNotifyPvpAccount(int pid, byte[] msgBuf, int msgSize)
    {
        GameLog.Log("服务器发送pvp结算操作 OnGS2CNotifyPvpAccount");

        UIManager.OnCloseWindow<StatusTipPanel>();

        var stream = new MemoryStream(msgBuf);
        var data = Serializer.Deserialize<GS2CNotifyPvpAccount>(stream);

        GS2CNotifyPvpAccountMsg_ = data;

        EventDispatcher.TriggerEvent("BattlePanel.PvpBattleOver");

        // While a level-up is reported, the panel is not shown here. The result stays in
        // GS2CNotifyPvpAccountMsg_ until ProcShowPvpAccountPanel is called.
        if (!PlayerMsgHandler.Instance.IsGrowLev())
        {
            ProcShowPvpAccountPanel();
        }

        // Only the entry whose OID matches the local player is tracked, and the loop stops at the
        // first match. If no entry matches, nothing is recorded.
        for (int i = 0; i < data.AccountList.Count; ++i)
        {
            AccountDetailInfo adi = data.AccountList[i];
            if (adi.OID != Player.Instance.GetOID())
            {
                continue;
            }

            var selfCamp = BattleActorManager.Instance.GetSelfCamp();
            bool isSurrender = BattleActorManager.Instance.IsSurrender(selfCamp);
            Player.Instance.TrackEvent_PVP_Finished(data.BattleMode, false, adi.IsWin, isSurrender);
            break;
        }
    }

    public void ProcShowPvpAccountPanel()
    {
        // With no pending result this does nothing, so a second call after the panel was shown has
        // no effect.
        if (GS2CNotifyPvpAccountMsg_ != null)
        {
            EventDispatcher.TriggerEvent("BattlePanel.ProcClearBattleEffect");
            UIManager.OnShowWindow<PvpAccountPanel>(UIWindowShowMode.DoNothing_SecondWindow, GS2CNotifyPvpAccountMsg_);
            // Clearing the field and the level-up flag means each stored result opens the panel
            // once.
            GS2CNotifyPvpAccountMsg_ = null;

            PlayerMsgHandler.Instance.SetGrowLev(false);
        }
    }

    public void OnGS2CNotifyPvpScoresData(int pid, byte[] msgBuf, int msgSize)
    {
        GameLog.Log("OnGS2CNotifyPvpScoresData");
        var stream = new MemoryStream(msgBuf);
        var data = Serializer.Deserialize<GS2CNotifyPvpScoresData>(stream);

        BattleActorManager.Instance.UpdateScoresData((e_Camp)data.Camp, data.ScoresData);
        EventDispatcher.TriggerEvent("BattlePanel.UpdateScores");
    }

    public void OnGS2CRequestRankListRet(int pid, byte[] msgBuf, int msgSize)
    {
        GameLog.Log("OnGS2CRequestRankListRet");
        var stream = new MemoryStream(msgBuf);
        var data = Serializer.Deserialize<GS2CRequestRankListRet>(stream);

        EventDispatcher.TriggerEvent<PvpBattleMode, List<PvpRankInfo>>("RankPanel.ProcUpdateRankList", data.BattleMode, data.RankList);
    }

    public void OnGS2CUpdatePvpCountDown(int pid, byte[] msgBuf, int msgSize)
    {
        var stream = new MemoryStream(msgBuf);
        var data = Serializer.Deserialize<GS2CUpdatePvpCountDown>(stream);
        GameLog.Log("OnGS2CUpdatePvpCountDown["+data.UpdateType+"], ["+data.UpdateType+"]");
        GameLogic.Instance.UpdateCurTick(data.CurTick);
        GameLogic.Instance.SetTurnCountdownSecs(data.CountDown);

        // Pause stops the turn countdown, while Continue resumes it and also lifts the actors'
        // freeze. Any other type only applies the tick and countdown set above.
        switch (data.UpdateType)
        {
            case GS2CUpdatePvpCountDown.CountDownType.Pause:
                {
                    GameLogic.Instance.SetPauseCountdownSecs(true);
                }
                break;
            case GS2CUpdatePvpCountDown.CountDownType.Continue:
                {
                    UnityEngine.Debug.LogError("1");
                    GameLogic.Instance.SetPauseCountdownSecs(false);
                    BattleActorManager.Instance.SetFreezonTime(false);
                }
                break;
        }
    }

    public void OnGS2CRemoveObstacles(int pid, byte[] msgBuf, int msgSize)
    {
        GameLog.Log("OnGS2CRemoveObstacles");
        var stream = new MemoryStream(msgBuf);
        var data = Serializer.Deserialize<GS2CRemoveObstacles>(stream);
        GameLogic.Instance.UpdateCurTick(data.CurTick);
        GameLogic.Instance.SetTurnCountdownSecs(data.CountDown);
        // BattlePanel receives the obstacle type and the frozen board frame ID.
        EventDispatcher.TriggerEvent<GS2CRemoveObstacles.ObstaclesType, int>("BattlePanel.ProcRemoveObstacles",
            data.ObsType, data.FreezeonBoardFrameID);
    }

	//玩家广播表情
    public void OnGS2CShowExpressionRet(int pid, byte[] msgBuf, int msgSize)
    {
        GameLog.Log("OnGS2CShowExpressionRet");
        var stream = new MemoryStream(msgBuf);
        var data = Serializer.Deserialize<GS2CShowExpressionRet>(stream);

        var expression = DataConfigMgr.Instance.QueryExpression(data.ExpressionID);

        // An expression ID that DataConfigMgr cannot resolve is dropped without any event.
        if (expression != null)
        {
            EventDispatcher.TriggerEvent<bool, pb.ExpressionType>("BattlePanel.ProcShowExpressionItem", false, expression);
        }
    }

}
