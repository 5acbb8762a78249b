/*
 * Applies practice-mode messages from the game server to Player.Instance.PvpPracticeMgr and asks
 * PvpPracticePanel to redraw. The init list only appends entries and triggers no redraw, while the
 * config, add and clear messages each trigger one.
 */
using System.IO;
using ProtoBuf;
using pb;
using dordetec;

public class PvpPracticeMsgHandler
{
    static public readonly PvpPracticeMsgHandler Instance = new PvpPracticeMsgHandler();

    public void OnGS2CPvpPracticeConfig(int pid, byte[] msgBuf, int msgSize)
    {
        GameLog.Log("OnGS2CPvpPracticeConfig");
        var stream = new MemoryStream(msgBuf);
        var data = Serializer.Deserialize<GS2CPvpPracticeConfig>(stream);
        // The manager gets the new config before the tick update and the panel refresh, so the
        // redraw sees both.
        Player.Instance.PvpPracticeMgr.UpdatePracticeManager(data);
        GameLogic.Instance.UpdateCurTick(data.CurTick);
        EventDispatcher.TriggerEvent<bool>("PvpPracticePanel.ProcUpdateUI", false);
    }

    public void OnGS2CInitPracticeList(int pid, byte[] msgBuf, int msgSize)
    {
        GameLog.Log("OnGS2CInitPracticeList");
        var stream = new MemoryStream(msgBuf);
        var data = Serializer.Deserialize<GS2CInitPracticeList>(stream);
        GameLogic.Instance.UpdateCurTick(data.CurTick);

        // Entries are appended to whatever the manager already holds; nothing is cleared first.
        for (int i = 0; i < data.InfoList.Count; ++i)
        {
            Player.Instance.PvpPracticeMgr.AddPracticeData(new PvpPracticeData(data.InfoList[i]));
        }
    }

    public void OnGS2CAddPracticeList(int pid, byte[] msgBuf, int msgSize)
    {
        GameLog.Log("OnGS2CAddPracticeList");
        var stream = new MemoryStream(msgBuf);
        var data = Serializer.Deserialize<GS2CAddPracticeList>(stream);

        for (int i = 0; i < data.InfoList.Count; ++i)
        {
            Player.Instance.PvpPracticeMgr.AddPracticeData(new PvpPracticeData(data.InfoList[i]));
        }
        EventDispatcher.TriggerEvent<bool>("PvpPracticePanel.ProcUpdateUI", false);
    }

    public void OnGS2CClearPracticeList(int pid, byte[] msgBuf, int msgSize)
    {
        GameLog.Log("OnGS2CClearPracticeList");
        var stream = new MemoryStream(msgBuf);
        var data = Serializer.Deserialize<GS2CClearPracticeList>(stream);
        // Clearing happens before the refresh, so the panel redraws with an empty list.
        Player.Instance.PvpPracticeMgr.ClearData();

        GameLogic.Instance.UpdateCurTick(data.CurTick);
        EventDispatcher.TriggerEvent<bool>("PvpPracticePanel.ProcUpdateUI", false);
    }
}
