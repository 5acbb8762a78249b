/*
 * Handles PVE messages. The stage result is held in a single field until it can be shown, and
 * passed-stage lists and additions set a passed flag on cached stage data. The result waits while
 * PlayerMsgHandler reports a level-up. ProcShowPveAccountPanel shows it later, then drops the held
 * message and clears the level-up flag.
 */
using pb;
using System.IO;
using ProtoBuf;
using dordetec;


public class PveMsgHandler
{

    /// <summary>
    /// Holds at most one pending result; a newer reply overwrites one that has not been shown.
    /// </summary>
    private pb.GS2CRequestPveAccountRet GS2CRequestPveAccountRetMsg_ = null;
    // 单件模式
    public static readonly PveMsgHandler Instance = new PveMsgHandler();
    public PveMsgHandler()
    {
    }

	#region 游戏服务器推送回包
    //成绩表现
    public void OnGS2CRequestPveAccountRet(int pid, byte[] msgBuf, int msgSize)
    {
        GameLog.Log("OnGS2CRequestPveAccountRet");
        // 停止显示等待状态
        EventDispatcher.TriggerEvent<bool>("HomeUI.WaitingRetMsg", false);
        Stream stream = new MemoryStream(msgBuf);
        // ProtoBuf反序列化。
        GS2CRequestPveAccountRet msg = Serializer.Deserialize<GS2CRequestPveAccountRet>(stream);
        //只处理一个PveAccountPanle
        GS2CRequestPveAccountRetMsg_ = msg;
        // With no level-up pending the panel opens at once; otherwise the message stays held until
        // ProcShowPveAccountPanel is called again.
        if (!PlayerMsgHandler.Instance.IsGrowLev())
        {
            ProcShowPveAccountPanel();
        }

    }

    /// <summary>
    /// Does nothing when no result is held, so a second call is a no-op. After showing the panel it
    /// drops the message and clears PlayerMsgHandler's level-up flag.
    /// </summary>
    public void ProcShowPveAccountPanel()
    {
        if (GS2CRequestPveAccountRetMsg_ != null)
        {
            UIManager.OnShowWindow<PveAccountPanel>(UIWindowShowMode.DoNothing_SecondWindow, GS2CRequestPveAccountRetMsg_, false);
            GS2CRequestPveAccountRetMsg_ = null;
            PlayerMsgHandler.Instance.SetGrowLev(false);
        }
    }

    //收到已经通关的关卡
    public void OnGS2CPassedStageList(int pid, byte[] msgBuf, int msgSize)
    {
        GameLog.Log("OnGS2CPassedStageList");
        
        Stream stream = new MemoryStream(msgBuf);
        // ProtoBuf反序列化。
        GS2CPassedStageList msg = Serializer.Deserialize<GS2CPassedStageList>(stream);

        for (int i = 0; i < msg.PassedStageIDList.Count; i++)
        {
            int nStageID = msg.PassedStageIDList[i];
            PveStageData data = PveStageDataManager.Instance.QueryPveStageData(nStageID);
            // Stage ids with no local data are skipped silently, and the panel refresh still fires
            // once after the loop.
            if(data != null)
            {
                data.SetPassedFalg(true);
            }

        }
        EventDispatcher.TriggerEvent("PveStagePanel.ProcUpdateUI");
    }


    //添加已经通关的关卡
    public void OnGS2CAddPassedStage(int pid, byte[] msgBuf, int msgSize)
    {
        GameLog.Log("OnGS2CAddPassedStage");
        Stream stream = new MemoryStream(msgBuf);
        // ProtoBuf反序列化。
        GS2CAddPassedStage msg = Serializer.Deserialize<GS2CAddPassedStage>(stream);

        int nStageID = msg.PassedStageID;
        PveStageData data = PveStageDataManager.Instance.QueryPveStageData(nStageID);
        // As in the list handler, an unknown stage id is skipped, but the stage panel is still
        // told to refresh.
        if (data != null)
        {
            data.SetPassedFalg(true);
        }

        EventDispatcher.TriggerEvent("PveStagePanel.ProcUpdateUI");
    }
    #endregion
}
