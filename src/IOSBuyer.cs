/*
 * Connects the iOS in-app purchase plugin to the game server. Init subscribes to the store's init
 * and transaction events, registers five gem product ids and loads the store. BuyItem then starts
 * a purchase by product id. OnTransactionComplete closes the waiting panel and, for purchased or
 * failed transactions, sends a verify or failure message to the game server. Destroy removes both
 * handlers, so Init and Destroy should be called in pairs. The handlers are static and the class
 * has no instance fields, so all state lives in the plugin singleton.
 */
using UnityEngine;
using pb;

public class IOSBuyer
{
    /// <summary>
    /// Shared instance. Its methods only touch the plugin singleton and its static events.
    /// </summary>
    public static IOSBuyer Instance = new IOSBuyer();

    public void Init()
    {
        // Subscribing before LoadStore means the handler is already attached whenever the init
        // result arrives.
        IOSInAppPurchaseManager.OnStoreKitInitComplete += OnStoreKitInitComplete;
        ISN_Singleton<IOSInAppPurchaseManager>.Instance.AddProductId(AppStore.GEM_PRODUCT_ID_1);
        ISN_Singleton<IOSInAppPurchaseManager>.Instance.AddProductId(AppStore.GEM_PRODUCT_ID_2);
        ISN_Singleton<IOSInAppPurchaseManager>.Instance.AddProductId(AppStore.GEM_PRODUCT_ID_3);
        ISN_Singleton<IOSInAppPurchaseManager>.Instance.AddProductId(AppStore.GEM_PRODUCT_ID_4);
        ISN_Singleton<IOSInAppPurchaseManager>.Instance.AddProductId(AppStore.GEM_PRODUCT_ID_5);
        // The store is loaded only after all five product ids have been added.
        ISN_Singleton<IOSInAppPurchaseManager>.Instance.LoadStore();

        // The += operator does not check for duplicates, so calling Init twice without Destroy
        // attaches both handlers twice and runs each callback twice.
        IOSInAppPurchaseManager.OnTransactionComplete += OnTransactionComplete;
    }

    public void Destroy()
    {
        IOSInAppPurchaseManager.OnStoreKitInitComplete -= OnStoreKitInitComplete;
        IOSInAppPurchaseManager.OnTransactionComplete -= OnTransactionComplete;
    }

    private static void OnStoreKitInitComplete(ISN_Result result)
    {
        if (result.IsSucceeded)
            GameLog.Log("StoreKit Init Succeeded  Available products cound: " + ISN_Singleton<IOSInAppPurchaseManager>.instance.products.Count.ToString());
        else
        {
            // On failure the error code and description are shown to the user in a native popup as
            // well as logged. On success only the product count is logged.
            IOSNativePopUpManager.showMessage("StoreKit Init Failed", "Error code: " + result.Error.Code + "\n" + "Error description:" + result.Error.Description);
            GameLog.Log("StoreKit Init Failed  Error code: " + result.Error.Code + "\nError description:" + result.Error.Description);
        }
    }

    private static void OnTransactionComplete(IOSStoreKitResult resp)
    {
        GameLog.Log("OnTransactionComplete: state: " + resp.State);
        // The waiting panel is closed before the switch, so every transaction state ends the wait,
        // including ones the switch ignores.
        UIManager.OnCloseWindow<WaitingPanel>();
        switch (resp.State)
        {
            case InAppPurchaseState.Purchased:
                GameLog.Log("OnTransactionComplete receipt: " + resp.Receipt);
                // A purchased transaction is not granted on the client. The product id, receipt,
                // transaction id and local time go to the game server in a verify request.
                C2GSVerifyStoreItem msg = new C2GSVerifyStoreItem();
                msg.ProductID = resp.ProductIdentifier;
                msg.PurchaseState = (int)resp.State;
                msg.Receipt = resp.Receipt;
                msg.TransactionId = resp.TransactionIdentifier;
                msg.ClientLocalTime = sjUtility.FormatTime(System.DateTime.Now);
                // The error code is copied only when the result carries an error. Otherwise the
                // field keeps its message default.
                if (resp.Error != null)
                {
                    msg.TransactionErrorCode = resp.Error.Code;
                }
                GameLogic.Instance.SendToGS(MsgID.MsgID_VerifyStoreItem, msg);
                break;

            // Restored and Deferred states are only logged. Nothing is sent to the server for
            // them.
            case InAppPurchaseState.Restored:
                GameLog.Log("Transaction Restored failed with error, description: " + (resp.Error != null ? resp.Error.Description : ""));
                break;
            case InAppPurchaseState.Deferred:
                GameLog.Log("Transaction Deferred failed with error, description: " + (resp.Error != null ? resp.Error.Description : ""));
                break;
            case InAppPurchaseState.Failed:
                GameLog.Log("Transaction failed with error, code: " + resp.Error.Code);
                GameLog.Log("Transaction failed with error, description: " + resp.Error.Description);

                C2GSBuyStoreItemFailed msg1 = new C2GSBuyStoreItemFailed();
                msg1.ProductID = resp.ProductIdentifier;
                msg1.PurchaseState = (int)resp.State;
                // This message stamps time with the "u" format string, while the verify message
                // uses sjUtility.FormatTime, so the two timestamps can differ in layout.
                msg1.ClientLocalTime = System.DateTime.Now.ToString("u");
                msg1.TransactionId = resp.TransactionIdentifier;
                if (resp.Error != null)
                {
                    msg1.TransactionErrorCode = resp.Error.Code;
                }
                GameLogic.Instance.SendToGS(MsgID.MsgID_BuyStoreItemFailed, msg1);
                
                break;
        }
    }

    public void BuyItem(int shopItemID, string productID)
    {
        GameLog.LogError(string.Format("请求购买物品:{0} {1}", shopItemID, productID));

        // A product id equal to INVALID.STRING means the shop item has no store product
        // configured. The error is logged and the store is never called.
        if (INVALID.STRING == productID)
        {
            string str2Show = string.Format("商城物品[{0}]未配置product id,请找程序要prduct id!", shopItemID);
            GameLog.LogError(str2Show);
            return;
        }

        ISN_Singleton<IOSInAppPurchaseManager>.Instance.BuyProduct(productID);
    }

    public void OnBuyItemServerResp(GS2CVerifyStoreItemRet msg)
    {

    }

   
}
