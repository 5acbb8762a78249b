using UnityEngine;
using System;
using LitJson;

/// <summary>
/// Receives the UC SDK's results on "Main Camera" (added in AppInitializer.Awake) as
/// OnUCGameSdkCallback(json), json = {"callbackType":..,"code":..,"data":..} with code 0 for
/// success, and hands each on: init starts the game, login goes to LoginPanel, a paid order is
/// verified through the game server, exit quits.
/// </summary>
public class UCCallbackMessage : MonoBehaviour
{
    // A failed init is retried this many times before the game gives up waiting for the SDK.
    const int MaxInitRetryTimes = 3;

    public void OnUCGameSdkCallback(string json)
    {
        GameLog.Log("OnUCGameSdkCallback " + json);
        JsonData jd = JsonMapper.ToObject(json);
        string callbackType = (string)jd["callbackType"];
        bool isSuccess = (int)jd["code"] == 0;

        switch (callbackType)
        {
            case "InitSdk":
                OnInitSdk(isSuccess);
                break;
            case "Login":
                OnLogin(isSuccess, jd["data"]);
                break;
            case "Pay":
                OnPay(isSuccess, jd["data"]);
                break;
            case "ExitSDK":
                // A non-zero code means the player chose to stay.
                if (isSuccess)
                {
                    Application.Quit();
                }
                break;
        }
    }

    /// <summary>
    /// Nothing else starts the game on the UC channel (SDKManager.InitUCSdk only starts the SDK).
    /// </summary>
    void OnInitSdk(bool isSuccess)
    {
        if (isSuccess)
        {
            UCConfig.inited = true;
            AppInitializer.Instance.InitGame();
        }
        else if (UCConfig.initRetryTimes < MaxInitRetryTimes)
        {
            UCConfig.initRetryTimes++;
            SDKManager.Instance.InitUCSdk();
        }
    }

    /// <summary>
    /// On success data is the session id; a failure re-enables the login button.
    /// </summary>
    void OnLogin(bool isSuccess, JsonData data)
    {
        UCConfig.logined = isSuccess;
        if (isSuccess)
        {
            LoginPanel.Instance.UCLoginSucees((string)data);
        }
        else
        {
            LoginPanel.Instance.UCLoginRet();
        }
    }

    /// <summary>
    /// ShopListItem opened the waiting panel when it started the payment; it closes whatever the
    /// outcome, and only a paid order is sent to the game server for verification.
    /// </summary>
    void OnPay(bool isSuccess, JsonData data)
    {
        UIManager.OnCloseWindow<WaitingPanel>();
        if (isSuccess && (bool)data["paid"])
        {
            ShopMsgHandler.Instance.OnC2GSVerifyUCOrderInfo(
                (string)data["orderId"],
                Convert.ToSingle(data["orderAmount"].ToString()),
                Convert.ToInt32(data["payWayId"].ToString()),
                (string)data["payWayName"]);
        }
    }
}
