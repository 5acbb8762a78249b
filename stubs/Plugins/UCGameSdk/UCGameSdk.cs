// Stand-in for the UC publisher SDK (sign-in and billing), written from its callers (SDKManager,
// LoginPanel, ShopListItem, GameLogic). initSDK succeeds; login signs in the account named by the
// environment variable UC_ACCOUNT (default player1) and hands back the session id "sid-<account>";
// pay always answers unpaid (only a test's own call to TestMarkNextOrderPaid may mark the next
// order paid); submitExtendData and the setters print what they get; exitSDK quits.
// Like the SDK's native side, each result arrives on a later frame as
// GameObject.Find("Main Camera").SendMessage("OnUCGameSdkCallback", json), json being
// {"callbackType":"InitSdk"|"Login"|"Pay"|"ExitSDK","code":<0 = success>,"data":<string or object>}.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;
using UnityEngine;

public class UCGameSdk
{
    private static bool nextOrderPaid_;
    private static int orderCount_;

    /// <summary>For tests only: the next order paid for is answered as paid.</summary>
    public static void TestMarkNextOrderPaid()
    {
        nextOrderPaid_ = true;
    }

    public static void setLogLevel(int logLevel) { Print("setLogLevel", logLevel); }

    public static void setOrientation(int orientation) { Print("setOrientation", orientation); }

    public static void setLoginUISwitch(int loginUISwitch) { Print("setLoginUISwitch", loginUISwitch); }

    public static void initSDK(bool debugMode, int logLevel, int cpid, int gameid, int serverid, string servername, bool enablePayHistory, bool enableLogout)
    {
        Print("initSDK", debugMode, logLevel, cpid, gameid, serverid, servername, enablePayHistory, enableLogout);
        Report("InitSdk", 0, "init succeeded");
    }

    public static void login(bool enableGameAccount, string gameAccountTitle)
    {
        string account = Environment.GetEnvironmentVariable("UC_ACCOUNT");
        if (string.IsNullOrEmpty(account))
            account = "player1";
        Print("login", enableGameAccount, gameAccountTitle, "account " + account);
        Report("Login", 0, "sid-" + account);
    }

    public static void pay(bool isCustomAmount, float amount, int payway, string roleId, string roleName, string grade, string productId, string notifyUrl)
    {
        Print("pay", isCustomAmount, amount, payway, roleId, roleName, grade, productId, notifyUrl);
        bool paid = nextOrderPaid_;
        nextOrderPaid_ = false;
        orderCount_++;
        var data = new Dictionary<string, object>
        {
            ["orderId"] = "uc-order-" + orderCount_,
            ["orderAmount"] = amount,
            ["payWayId"] = payway,
            ["payWayName"] = "stand-in",
            ["paid"] = paid,
        };
        Report("Pay", paid ? 0 : -1, data);
    }

    public static void submitExtendData(string type, string data) { Print("submitExtendData", type, data); }

    public static void exitSDK()
    {
        Print("exitSDK");
        Report("ExitSDK", 0, "exit");
        Application.Quit();
    }

    private static void Print(string call, params object[] args)
    {
        Debug.Log("UCGameSdk." + call + "(" + string.Join(", ", Array.ConvertAll(args, arg => Convert.ToString(arg, CultureInfo.InvariantCulture))) + ")");
    }

    private static void Report(string callbackType, int code, object data)
    {
        GameObject go = new GameObject("UCGameSdk");
        UnityEngine.Object.DontDestroyOnLoad(go);
        go.AddComponent<Sender>().json_ = JsonSerializer.Serialize(new Dictionary<string, object> { ["callbackType"] = callbackType, ["code"] = code, ["data"] = data });
    }

    /// <summary>Hidden object that delivers one result on the next frame and goes.</summary>
    private class Sender : MonoBehaviour
    {
        public string json_;

        void Update()
        {
            Destroy(gameObject);
            GameObject camera = GameObject.Find("Main Camera");
            if (camera == null)
                Debug.LogError("UCGameSdk: no Main Camera to receive " + json_);
            else
                camera.SendMessage("OnUCGameSdkCallback", json_);
        }
    }
}
