/*
 * Decodes mail messages from the game server, updates Player.Instance.MailDataMgr, and fires the
 * events that refresh the mail panel, the home screen's new-mail marker and the mail reading
 * panel. Replies to the player's own actions, such as sending, deleting or collecting an appendix,
 * also show a short tip.
 */
using UnityEngine;
using System.IO;
using ProtoBuf;
using pb;
using dordetec;
using System;

public class MailMsgHandler
{

    // 单件模式
    public static readonly MailMsgHandler Instance = new MailMsgHandler();
    public MailMsgHandler()
    {
       
    }
#region 游戏服务器推送回包
    public void OnGS2CNewMail(int pid, byte[] msgBuf, int msgSize)
    {
        Stream stream = new MemoryStream(msgBuf);
        GS2CNewMail msg = Serializer.Deserialize<GS2CNewMail>(stream);
        Player.Instance.MailDataMgr.Add(msg.MailInfo, true);

        EventDispatcher.TriggerEvent("MailPanel.ProcUpdateUI");
        EventDispatcher.TriggerEvent("HomeUI.ProcUpdateNewMailTipState");
    }

    public void OnGS2CSendMailRet(int pid, byte[] msgBuf, int msgSize)
    {
        Stream stream = new MemoryStream(msgBuf);
        GS2CSendMailRet msg = Serializer.Deserialize<GS2CSendMailRet>(stream);
        // Neither branch fires a refresh event. Only the failure branch changes mail data, by
        // adding the returned mail back into the sender's own mail data.
        if (msg.SendSuccess)
        {
            Tips.Text("发送成功");
        }
        else
        {
            Tips.Text("对方邮箱已满，不能发送邮件");
            //数据修改
            Player.Instance.MailDataMgr.Add(msg.MailInfo, true);
        }
    }

    public void OnGS2CMailList(int pid, byte[] msgBuf, int msgSize)
    {
        Stream stream = new MemoryStream(msgBuf);
        GS2CMailList msg = Serializer.Deserialize<GS2CMailList>(stream);
        // An empty list returns early, so the new-mail marker is not refreshed for it and the mail
        // panel is not refreshed either way.
        if (msg.MailList.Count <= 0) return;
        Player.Instance.MailDataMgr.AddList(msg.MailList);
        EventDispatcher.TriggerEvent("HomeUI.ProcUpdateNewMailTipState");
      
    }

    public void OnGS2CDeleteMailRet(int pid, byte[] msgBuf, int msgSize)
    {
        Stream stream = new MemoryStream(msgBuf);
        GS2CDeleteMailRet msg = Serializer.Deserialize<GS2CDeleteMailRet>(stream);

        // An empty OID list returns with no tip. Otherwise every listed mail is removed in one
        // call, then the tip shows and both refresh events fire.
        if (msg.OIDList.Count <= 0) return;
        Player.Instance.MailDataMgr.RemoveList(msg.OIDList);
        Tips.Text("删除成功");
        EventDispatcher.TriggerEvent("MailPanel.ProcUpdateUI");
        EventDispatcher.TriggerEvent("HomeUI.ProcUpdateNewMailTipState");

    }

    public void OnGS2CReceiveAppendixResult(int pid, byte[] msgBuf, int msgSize)
    {

        Stream stream = new MemoryStream(msgBuf);
        GS2CReceiveAppendixRet msg = Serializer.Deserialize<GS2CReceiveAppendixRet>(stream);
        // The whole reply goes to GetAppendixResult. The success tip and all three refresh events
        // follow without checking any field of the message.
        Player.Instance.MailDataMgr.GetAppendixResult(msg);
        Tips.Text("领取成功!"); 
        EventDispatcher.TriggerEvent("MailPanel.ProcUpdateUI");
        EventDispatcher.TriggerEvent("HomeUI.ProcUpdateNewMailTipState");
        EventDispatcher.TriggerEvent("MailReadPanel.ProcUpdateUI");
      
    }
    #endregion
}
