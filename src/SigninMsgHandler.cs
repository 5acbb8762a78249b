/*
 * Applies sign-in replies from the game server to Player.Instance.SignMgr, then refreshes the
 * sign-in panel and the home screen's sign-in tip.
 */
using System.IO;
using ProtoBuf;
using pb;
using dordetec;


public class SigninMsgHandler
{
    static public readonly SigninMsgHandler Instance = new SigninMsgHandler();
    public void OnGS2CSigninRewardRet(int pid, byte[] msgBuf, int msgSize)
    {
        var stream = new MemoryStream(msgBuf);
        var data = Serializer.Deserialize<GS2CSigninRewardRet>(stream);

        // A failed result shows a different tip and leaves SignMgr unchanged; both UI events below
        // fire either way.
        if (data.Result)
        {
            Player.Instance.SignMgr.SignSuccess();
            Tips.Text(EnvVariablesMgr.Instance.GetGameString(1096));
        }
        else
        {            
            Tips.Text(EnvVariablesMgr.Instance.GetGameString(1097));
        }

        EventDispatcher.TriggerEvent("SigninPanel.ProcSignin");

        EventDispatcher.TriggerEvent("HomeUI.ProcUpdateSigninTipState");
    }

    public void OnGS2CResetSigninInfo(int pid, byte[] msgBuf, int msgSize)
    {
        var stream = new MemoryStream(msgBuf);
        // The tick is updated before the sign-in days and last date are stored.
        var data = Serializer.Deserialize<GS2CResetSigninInfo>(stream);
        GameLogic.Instance.UpdateCurTick(data.CurTick);
        Player.Instance.SignMgr.UpdateSignInInfo(data.CurSigninDays, data.LastSigninDate);
        EventDispatcher.TriggerEvent("SigninPanel.ProcUpdateUI");
        EventDispatcher.TriggerEvent("HomeUI.ProcUpdateSigninTipState");
    }
}
