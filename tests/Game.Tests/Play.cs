using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// Every test that drives the player loop shares its global state, so they run one at a time.
[CollectionDefinition("PlayerLoop")]
public class PlayerLoopCollection
{
}

/// <summary>
/// Runs the game as a user would: the stand-in server in this process on ports of its own, and the
/// game through its start class, driven by the terminal's typed commands.
/// </summary>
public static class Play
{
    static bool ServerStarted_;

    /// <summary>
    /// Starts the stand-in server once, on free ports, and points this test run's copy of
    /// RuntimeSetting.json at them.
    /// </summary>
    public static void StartServer()
    {
        if (ServerStarted_)
            return;
        int http = FreePort(), gate = FreePort(), game = FreePort(), log = FreePort();
        GameServer.Settings.Set("HttpPort", http.ToString());
        GameServer.Settings.Set("GatePort", gate.ToString());
        GameServer.Settings.Set("GamePort", game.ToString());
        GameServer.Settings.Set("LogPort", log.ToString());
        string setting = Path.Combine(AppContext.BaseDirectory, "StreamingAssets", "RuntimeSetting.json");
        string text = Regex.Replace(File.ReadAllText(setting), @"127\.0\.0\.1:\d+", "127.0.0.1:" + http);
        File.WriteAllText(setting, Regex.Replace(text, @"""MyGateServerPort"": *\d+", "\"MyGateServerPort\": " + gate));
        GameServer.StandInServer.Start();
        ServerStarted_ = true;
    }

    static int FreePort()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    /// <summary>
    /// Starts the game from its first scene, signed in to the UC stand-in as the given account, with
    /// a fresh data folder of its own (or the one of the run before, as a restart). A run left by
    /// an earlier test is quit first (its links closed, its listeners gone), and what the game
    /// sets up once per process is cleared, as a new process would have it: LoginSceneMgr's flag
    /// that GameLogic exists, the analytics' flag that the application quit, the folder
    /// LocalStorage has picked, the player's items, friends, mails, tasks, sign-in days and guide
    /// (whose steps the config tables add at every start), and the mark of a level-up popup still
    /// open (result panels wait for it).
    /// </summary>
    public static void StartGame(string account, bool sameData = false)
    {
        StartServer();
        Application.Quit();
        string dataDir = sameData ? Environment.GetEnvironmentVariable("GAME_DATA_DIR")
            : Path.Combine(Path.GetTempPath(), "GameTests", account + "-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", dataDir);
        Environment.SetEnvironmentVariable("UC_ACCOUNT", account);
        Static(typeof(LoginSceneMgr), "IsHasClone_").SetValue(null, false);
        Static(typeof(GameLogic).Assembly.GetType("AnalyticsLoggerManager"), "AppQuit_").SetValue(null, false);
        typeof(LocalStorage).GetField("IsInit_", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(LocalStorage.Instance, false);
        ((IDictionary)Static(typeof(dordetec.EventDispatcher), "Listeners_").GetValue(null)).Clear();
        ((IDictionary)Static(typeof(dordetec.TimerHeap), "Timers_").GetValue(null)).Clear();
        Player.Instance.ClearAllData();
        Player.Instance.GuideDataMgr = new GuideDataManager();
        // No level-up popup holds a result back, and no battle has started.
        PlayerMsgHandler.Instance.SetGrowLev(false);
        BattleActorManager.Instance.SetGameStart(false);
        GameStart.RegisterScenes();
        PlayerLoop.Start(GameStart.FirstScene);
    }

    static FieldInfo Static(Type type, string name)
    {
        return type.GetField(name, BindingFlags.NonPublic | BindingFlags.Static);
    }

    /// <summary>
    /// Starts the game and goes as a user would from the login screen to the home screen.
    /// </summary>
    public static void ToHome(string account)
    {
        StartGame(account);
        SignInToHome();
    }

    /// <summary>
    /// Goes from the login screen (once it is up) to the home screen: the notice closed, the UC
    /// sign-in, Start game and, for a new account, the role creation.
    /// </summary>
    public static void SignInToHome()
    {
        Assert.True(Until(() => Application.loadedLevelName == "Login"));
        PlayerLoop.RunFor(1);
        Do("click " + LoginPath + "AnnouncementLogin(Clone)/Center_Anchor/Btn_Ok");
        Do("click " + LoginPath + "Background/UCLoginContainer/LoginBtn");
        Assert.True(Until(() => GameObject.Find(LoginPath + "Background/EnterGameContainer/Btn_StartGame") != null));
        Do("click " + LoginPath + "Background/EnterGameContainer/Btn_StartGame");
        Assert.True(Until(() => Application.loadedLevelName != "Login"));
        if (Application.loadedLevelName == "CreateRole")
        {
            Assert.True(Until(() => GameObject.Find(CreateRolePath + "NameInput").GetComponent<UIInput>().value != string.Empty));
            Do("click " + CreateRolePath + "Btn_Ok");
        }
        Assert.True(Until(() => UIManager.Current is UIHomeManager));
        PlayerLoop.RunFor(1);
    }

    const string LoginPath = "UI Root/LoginPanel/Center_Anchor/";
    const string CreateRolePath = "UI Root/CreateRolePanel/Center_Anchor/Background/";

    public static bool Until(Func<bool> done, float seconds = 30)
    {
        return PlayerLoop.RunUntil(done, seconds);
    }

    public static string Do(string command)
    {
        return PlayerLoop.Command(command);
    }

    public static string Show()
    {
        return PlayerLoop.Command("show");
    }
}
