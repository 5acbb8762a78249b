/*
 * Decodes item messages pushed by the game server and applies them to the player's item store
 * (ItemDataMgr), then fires named events so panels refresh. List and add messages wrap each entry
 * in an ItemData and pass it to Add. Remove messages pass each entry's type id and count to
 * Remove. The use-item notice does not touch the store: item ids 1 and 2 set battle flags, and any
 * other id is forwarded to the battle panel as an effect event.
 */
using UnityEngine;
using System.IO;
using ProtoBuf;
using pb;
using dordetec;
using System.Collections.Generic;

public class ItemMsgHandler
{
  
    // 单件模式
    public static readonly ItemMsgHandler Instance = new ItemMsgHandler();
    public ItemMsgHandler()
    {
       
    }
   
   #region 游戏服务器推送回包
    /// <summary>
    /// Entries are added one at a time through Add, so whether a second list replaces earlier items
    /// or adds to them is decided inside ItemDataMgr. An empty list still fires the shop refresh.
    /// </summary>
    public void OnGS2CItemList(int pid, byte[] msgBuf, int msgSize)
    {
        GameLog.Log("OnGS2CItemList");
        Stream stream = new MemoryStream(msgBuf);
        GS2CItemInfo msg = Serializer.Deserialize<GS2CItemInfo>(stream);
        ItemInfo Item = null;
        for (int i = 0; i < msg.ItemList.Count; ++i)
        {
            Item = msg.ItemList[i];
            ItemData item = new ItemData(Item);
            Player.Instance.ItemDataMgr.Add(item);
        }
        EventDispatcher.TriggerEvent("ShopPanel.ProcUpdateItemList");
    }


    /// <summary>
    /// Uses the same add loop as the list handler. It differs only in also firing the battle
    /// panel's item refresh.
    /// </summary>
    public void OnGS2CAddItem(int pid, byte[] msgBuf, int msgSize)
    {
        GameLog.Log("OnGS2CAddItem");
        Stream stream = new MemoryStream(msgBuf);
        GS2CAddItem msg = Serializer.Deserialize<GS2CAddItem>(stream);
        ItemInfo Item = null;
        for (int i = 0; i < msg.ItemList.Count; ++i)
        {
            Item = msg.ItemList[i];
            ItemData item = new ItemData(Item);
            Player.Instance.ItemDataMgr.Add(item);
        }
        EventDispatcher.TriggerEvent("ShopPanel.ProcUpdateItemList");
        EventDispatcher.TriggerEvent("BattlePanel.ProcUpdateBattleItem");
    }



    public void OnGS2CRemoveItem(int pid, byte[] msgBuf, int msgSize)
    {
        GameLog.Log("OnGS2CRemoveItem");
        Stream stream = new MemoryStream(msgBuf);
        GS2CRemoveItem msg = Serializer.Deserialize<GS2CRemoveItem>(stream);
        for (int i = 0; i < msg.InfoList.Count; ++i)
        {
            ItemInfo info = msg.InfoList[i];
            // Removal goes by type id and count, not by item identity. Two entries with the same
            // TypeID in one message therefore call Remove twice for that type.
            Player.Instance.ItemDataMgr.Remove(info.TypeID, info.Num);
        }
        EventDispatcher.TriggerEvent("ShopPanel.ProcUpdateItemList");
        EventDispatcher.TriggerEvent("BattlePanel.ProcUpdateBattleItem");
    }
    //道具使用后通知返回消息
    public void OnGS2CNotifyUseItemRet(int pid, byte[] msgBuf, int msgSize)
    {
        Stream stream = new MemoryStream(msgBuf);
        GS2CNotifyUseItemRet msg = Serializer.Deserialize<GS2CNotifyUseItemRet>(stream);
        //开局先手有特殊处理
        if (msg.ItemID == 1)
        {
            BattleActorManager.Instance.SetUseFirstAttack(true);
        }
        else if (msg.ItemID == 2 )
        {
            // The money-gain flag goes to the local player or the rival, decided by comparing the
            // message's OID with the player's own OID.
            if (msg.OID == Player.Instance.GetOID())
            {
                BattleActorManager.Instance.SetUseMoneyGain(true);
            }
            else
            {
                BattleActorManager.Instance.SetRivalUseMoneyGain(true);
            }
        }
        else
        {
            // The three event arguments are, in order, the user's OID, the item id and the frozen
            // board frame shape id.
            EventDispatcher.TriggerEvent<string, int, int>("BattlePanel.ProcPlayBattleItemEffect", msg.OID, msg.ItemID,msg.FreezonedBoardFrameShapeID);
        }
        
    }
#endregion
}
