/*
 * Handles shop replies from the game server. It syncs purchase counts into commodities the client
 * already knows, shows a purchase tip, and passes store-receipt results to IOSBuyer. It also
 * builds the outgoing C2GSVerifyUCOrderInfo packet, which is sent through GameLogic.SendToGS.
 */
using System.IO;
using ProtoBuf;
using pb;
using dordetec;

public class ShopMsgHandler
{
    static public readonly ShopMsgHandler Instance = new ShopMsgHandler();
    public void OnGS2CInitCommodityList(int pid, byte[] msgBuf, int msgSize)
    {
        GameLog.Log("OnGS2CInitCommodityList");
        var stream = new MemoryStream(msgBuf);
        var data = Serializer.Deserialize<GS2CInitCommodityList>(stream);

        // Only commodities already in CommodityDataMgr are updated; IDs the client does not know
        // are skipped.
        for (int i = 0; i < data.CommodityList.Count; ++i)
        {
            CommodityInfo cmditInfo = data.CommodityList[i];
            CommodityData cmdtyData = Player.Instance.CommodityDataMgr.Query(cmditInfo.ID);
            if (cmdtyData != null)
            {
                cmdtyData.UpdatePurchaseNum(cmditInfo.PurchaseNum);
            }
        }
    }
    
    public void OnGS2CPurchaseCommodityRet(int pid, byte[] msgBuf, int msgSize)
    {
        GameLog.Log("OnGS2CPurchaseCommodityRet");
        var stream = new MemoryStream(msgBuf);
        var data = Serializer.Deserialize<GS2CPurchaseCommodityRet>(stream);

        CommodityData cmdtyData = Player.Instance.CommodityDataMgr.Query(data.CommodityID);
        if (cmdtyData != null)
        {
            // The tip places two game strings around the item name and ends with the purchased
            // count.
            Tips.Text(EnvVariablesMgr.Instance.GetGameString(1051) + " " + cmdtyData.GetName() + EnvVariablesMgr.Instance.GetGameString(1052) + data.PurchaseNum.ToString());

			// The sound plays only for IDs 1 through 7, so an ID of 0 or 8 shows the tip silently.
			if (data.CommodityID > 0 && data.CommodityID < 8)
				UIGlobal.PlayUISound("SFX_BuyItem", false);
        }
    }

    public void OnGS2CVerifyStoreItemRet(int pid, byte[] msgBuf, int msgSize)
    {
        GameLog.Log("OnGS2CVerifyStoreItemRet");
        var stream = new MemoryStream(msgBuf);
        var data = Serializer.Deserialize<GS2CVerifyStoreItemRet>(stream);
		IOSBuyer.Instance.OnBuyItemServerResp (data);
    }
	
	public void OnC2GSVerifyUCOrderInfo(string orderId, float orderAmout, int paywayId, string paywayName)
	{
		GameLog.Log("OnC2GSVerifyUCOrderInfo  [orderId]"+ orderId +"  [orderAmout]"+ orderAmout +"  [paywayId]"+ paywayId +"  [paywayName]"+ paywayName);

		// Packet fields are copied straight from the arguments, with no checks on them.
		C2GSVerifyUCOrderInfo packet = new C2GSVerifyUCOrderInfo();
		packet.OrderID = orderId;
		packet.OrderAmount = orderAmout;
		packet.PayWayID = paywayId;
		packet.PayWayName = paywayName;

        GameLogic.Instance.SendToGS(10158, packet);
	}
}
