/*
 * Plays sign-in from program start through the UI with simulated clicks. It checks the notice, the
 * server picker, role creation, a returning account, account switching, link loss and reconnect,
 * and a server kick-off. It also checks the client's clock, log upload, SDK reporting and quit.
 * Tests reach the server in this process in two ways: they read its GameServer.World objects
 * directly, and Admin sends commands to its HTTP admin endpoint. Output captures console text for
 * the SDK checks, and each test uses its own account name so it starts its own record.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using pb;
using UnityEngine;
using Xunit;

// The jobs of signing in, entering the game and staying connected, played from the program's
// start against the stand-in server in this process.
[Collection("PlayerLoop")]
public class SignInTests
{
    const string Login = "UI Root/LoginPanel/Center_Anchor/";
    const string EnterGame = Login + "Background/EnterGameContainer/";
    const string CreateRole = "UI Root/CreateRolePanel/Center_Anchor/Background/";
    const string Home = "HomeUI/BasePanel/Center_Anchor/";

    static string Text(string path)
    {
        GameObject go = GameObject.Find(path);
        // Returns null instead of throwing when the object is absent, so callers can poll for a
        // tip or panel to appear.
        return go != null ? go.GetComponent<UILabel>().text : null;
    }

    static string Admin(string command)
    {
        // Blocks on the request's Result so the server has handled the command before the test
        // continues. The reply text, such as "ok", is returned for assertions.
        using (HttpClient http = new HttpClient())
            return http.GetStringAsync("http://127.0.0.1:" + GameServer.Settings.Get("HttpPort") + "/admin/" + command).Result;
    }

    static string Output(Action run)
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        // Swaps Console.Out for the run's duration. The finally block restores it even if an
        // assertion inside run throws, so later tests still write to the real console.
        Console.SetOut(output);
        try
        {
            run();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    [Fact]
    public void SignInShowsTheNoticeThenTheServerPicker()
    {
        Play.StartGame("signin-picker");
        Assert.True(Play.Until(() => Application.loadedLevelName == "Login"));
        string notice = Login + "AnnouncementLogin(Clone)/Center_Anchor/";
        Assert.Equal("Welcome to the stand-in server.", Text(notice + "Background/Container/ScrollView/AnnouncementItem(Clone)/DescContainer"));
        Play.Do("click " + notice + "Btn_Ok");
        Assert.Null(GameObject.Find(notice));

        Play.Do("click " + Login + "Background/UCLoginContainer/LoginBtn");
        Assert.True(Play.Until(() => GameObject.Find(EnterGame + "Btn_StartGame") != null));
        Assert.Null(GameObject.Find(Login + "Background/UCLoginContainer"));
        Play.Do("click " + EnterGame + "Btn_ServerList");
        string picker = EnterGame + "ServerInfoContainer/";
        Assert.Equal("Stand-in server", Text(picker + "CurServer/Value"));
        Assert.Equal("Stand-in server", Text(picker + "ServerContainer/ScrollView/Grid/ServerListItem(Clone)/Name"));
        // Reset to 0 first so the later check for 1 proves the list item click set it.
        LoginManager.Instance.SelGameServerID = 0;
        Play.Do("click " + picker + "ServerContainer/ScrollView/Grid/ServerListItem(Clone)");
        Assert.Equal(1, LoginManager.Instance.SelGameServerID);
        Play.Do("click " + picker + "Btn_Back");
        Assert.Null(GameObject.Find(picker));
    }

    [Fact]
    public void ANewPlayerCreatesARoleAndReachesTheHomeScreen()
    {
        Play.StartGame("signin-new");
        Assert.True(Play.Until(() => Application.loadedLevelName == "Login"));
        Play.Do("click " + Login + "Background/UCLoginContainer/LoginBtn");
        Assert.True(Play.Until(() => GameObject.Find(EnterGame + "Btn_StartGame") != null));
        Play.Do("click " + EnterGame + "Btn_StartGame");
        Assert.True(Play.Until(() => Application.loadedLevelName == "CreateRole"));
        UIInput name = GameObject.Find(CreateRole + "NameInput").GetComponent<UIInput>();
        // The name input fills with a generated name after the scene loads, and that name could
        // overwrite anything typed earlier.
        Assert.True(Play.Until(() => name.value != string.Empty));
        string card = CreateRole + "RoleListContainer/sjScrollView(Clone)/RoleSelectRow(Clone)#2/RoleSelectItem(Clone)";
        // Reads the sprite of the second row's card icon from the UI dump, so the home screen's
        // head icon can later be compared with the role picked here.
        string icon = Regex.Match(Play.Show(), Regex.Escape(card) + @"/Icon  \[sprite (\w+)\]").Groups[1].Value;
        Assert.DoesNotContain(card + "/Select", Play.Show());
        Play.Do("click " + card);
        Assert.Contains(card + "/Select", Play.Show());

        // A seeded rival's name is taken: the tip shows and the scene stays.
        Play.Do("type " + CreateRole + "NameInput Lily");
        Play.Do("click " + CreateRole + "Btn_Ok");
        // The tip is matched in the text the client shows. RunFor(1) then gives a scene change a
        // chance to happen before the test checks that none did.
        Assert.True(Play.Until(() => Play.Show().Contains("该昵称已被使用")));
        PlayerLoop.RunFor(1);
        Assert.Equal("CreateRole", Application.loadedLevelName);

        Play.Do("type " + CreateRole + "NameInput Newcomer");
        Play.Do("click " + CreateRole + "Btn_Ok");
        Assert.True(Play.Until(() => UIManager.Current is UIHomeManager));
        PlayerLoop.RunFor(1);
        Assert.Equal("Newcomer", Text(Home + "Name/Text"));
        Assert.Equal(icon, GameObject.Find(Home + "IconContainer/HeadIcon").GetComponent<UISprite>().spriteName);
        Assert.Equal("1", Text(Home + "ExpSlider/Lev/Value"));
        Assert.Equal("0/100", Text(Home + "ExpSlider/Label"));
        // The home screen's balance must match the money the server stores for the new account.
        Assert.Equal(GameServer.World.ByName("Newcomer").Money.ToString(), Text(Home + "Money/Value"));
        // The home announcement panel opens after role creation; its gift-codes entry must show,
        // and closing it must remove the panel.
        Assert.Contains("[\"Gift codes\"]", Play.Show());
        Play.Do("click HomeUI/AnnouncementPanel/Center_Anchor/Btn_Ok");
        Assert.True(Play.Until(() => GameObject.Find("HomeUI/AnnouncementPanel") == null));
    }

    [Fact]
    public void AnExistingPlayerSignsInStraightToTheHomeScreen()
    {
        // The first run creates the account and its role; the second StartGame signs the same
        // account in from scratch.
        Play.ToHome("signin-again");
        string name = Player.Instance.GetName();
        Play.StartGame("signin-again");
        bool createdAgain = false;
        Assert.True(Play.Until(() => Application.loadedLevelName == "Login"));
        Play.Do("click " + Login + "Background/UCLoginContainer/LoginBtn");
        Assert.True(Play.Until(() => GameObject.Find(EnterGame + "Btn_StartGame") != null));
        Play.Do("click " + EnterGame + "Btn_StartGame");
        // createdAgain stays true once any polled frame sees the CreateRole scene, which also ends
        // the wait. A pass through role creation therefore fails the next assertion even if the
        // home screen would follow.
        Assert.True(Play.Until(() => (createdAgain |= Application.loadedLevelName == "CreateRole") || UIManager.Current is UIHomeManager));
        Assert.False(createdAgain);
        PlayerLoop.RunFor(1);
        Assert.Equal(name, Text(Home + "Name/Text"));
    }

    [Fact]
    public void ChangeIdAndSwitchAccountGoBackToSignIn()
    {
        Play.ToHome("switch-first");
        string firstOID = Player.Instance.GetOID();
        Play.Do("click " + Home + "IconContainer/HeadIcon");
        string changeId = "HomeUI/PlayerInfoPanel/Center_Anchor/Background/DetailInfo/ChangeID/ChangeIDButton";
        Assert.True(Play.Until(() => GameObject.Find(changeId) != null));
        Play.Do("click " + changeId);
        Assert.True(Play.Until(() => Application.loadedLevelName == "Login" && GameObject.Find(Login) != null));
        // Change ID returns the game state to INIT_GAME, the state of a fresh start.
        Assert.Equal(e_GameState.INIT_GAME, GameLogic.Instance.GameState);

        Play.Do("click " + Login + "Background/UCLoginContainer/LoginBtn");
        // Signing in again with the unchanged UC account gives back the first OID.
        Assert.True(Play.Until(() => GameObject.Find(EnterGame + "Btn_StartGame") != null && Player.Instance.GetOID() == firstOID));
        // The switch button signs in the account this variable names. The new OID therefore
        // belongs to the sid built from that name, and the new account has no role yet.
        Environment.SetEnvironmentVariable("UC_ACCOUNT", "switch-second");
        Play.Do("click " + EnterGame + "Btn_SwitchAccount");
        Assert.True(Play.Until(() => Player.Instance.GetOID() != firstOID));
        Assert.Equal(GameServer.World.BySid("sid-switch-second").OID, Player.Instance.GetOID());
        Play.Do("click " + EnterGame + "Btn_StartGame");
        Assert.True(Play.Until(() => Application.loadedLevelName == "CreateRole"));
    }

    [Fact]
    public void ADroppedLinkShowsTheReconnectPanelsAndReconnects()
    {
        Play.ToHome("dropped");
        GameObject home = GameObject.Find("HomeUI");
        GameServer.Account account = GameServer.World.ByName(Player.Instance.GetName());
        try
        {
            // Stopping the server drops the client's link and brings up the connect panel.
            GameServer.StandInServer.Stop();
            Assert.True(Play.Until(() => GameObject.Find("HomeUI/NetConnectPanel") != null));
            GameServer.StandInServer.Start();
            // The reconnect timer (6 s) finds the server back.
            Assert.True(Play.Until(() => GameObject.Find("HomeUI/NetConnectPanel") == null && account.Online));

            // Three failed attempts give the disconnect panel; its button reconnects by hand.
            GameServer.StandInServer.Stop();
            // With the server kept down, the retries fail until the disconnect panel replaces
            // automatic reconnecting.
            Assert.True(Play.Until(() => GameObject.Find("HomeUI/NetDisconnectPanel") != null));
        }
        finally
        {
            // Restarted in the finally block so a failed wait does not leave the server down for
            // later tests.
            GameServer.StandInServer.Start();
        }
        // After the disconnect panel the client stops retrying, so the account stays offline until
        // the button is pressed.
        Assert.False(account.Online);
        Play.Do("click HomeUI/NetDisconnectPanel/Center_Anchor/Background/Btn_Reconnect");
        Assert.True(Play.Until(() => account.Online && GameObject.Find("HomeUI/NetConnectPanel") == null));
        Assert.Null(GameObject.Find("HomeUI/NetDisconnectPanel"));
        // Finding the same HomeUI object proves that reconnecting kept the home scene instead of
        // reloading it.
        Assert.Same(home, GameObject.Find("HomeUI"));
        Assert.Equal(e_GameState.GAMING, GameLogic.Instance.GameState);
    }

    [Fact]
    public void AKickOffCountsDownAndSignsInAgain()
    {
        Play.ToHome("kicked");
        string name = Player.Instance.GetName();
        // Kicks the account with a countdown of 3 and a reason that the tip shows in brackets.
        Assert.Equal("ok", Admin("kickoff?account=" + name + "&interval=3&reason=Maintenance"));
        string tip = "HomeUI/StatusTipPanel/Center_Anchor/Background/Tip";
        Assert.True(Play.Until(() => Text(tip) != null));
        Assert.Contains("[Maintenance]", Text(tip));
        Assert.Contains("3", Text(tip));
        // After two of the three counted down, the client is still in the Game scene; only later
        // does it return to Login.
        PlayerLoop.RunFor(2);
        Assert.Equal("Game", Application.loadedLevelName);
        Assert.True(Play.Until(() => Application.loadedLevelName == "Login"));
        // Signing in again reaches the same role name, so the kick did not remove the account.
        Play.SignInToHome();
        Assert.Equal(name, Text(Home + "Name/Text"));
    }

    [Fact]
    public void InTheBackgroundTheGameKeepsTimeAndLogsAndReportsAndQuitsCleanly()
    {
        string name = null, oid = null;
        // Client log uploads land in this directory. Counting its files first lets the test detect
        // a new upload even when older ones remain.
        string uploads = Path.Combine(AppContext.BaseDirectory, "uploads");
        string output = Output(() =>
        {
            Play.ToHome("background");
            name = Player.Instance.GetName();
            oid = Player.Instance.GetOID();

            // The time sync of the sign-in, then the heartbeat, bring the server's clock.
            Assert.InRange(GameLogic.Instance.GetCurTick() - GameServer.Clock.Now, -5, 5);
            // Zeroing the client clock and then waiting for it to pass 1,000,000 shows that the
            // heartbeat restored a Unix-seconds time from the server.
            GameLogic.Instance.UpdateCurTick(0);
            Assert.True(Play.Until(() => GameLogic.Instance.GetCurTick() > 1000000, 5));
            Assert.True(GameLogic.Instance.SendToLS(0, new C2GSHeartTick()));

            int before = Directory.Exists(uploads) ? Directory.GetFiles(uploads).Length : 0;
            // The admin command asks the client to upload its log; the wait allows 10 for the file
            // to appear.
            Assert.Equal("ok", Admin("requestlog?account=" + name));
            Assert.True(Play.Until(() => Directory.Exists(uploads) && Directory.GetFiles(uploads).Length > before, 10));

            // The test button levels the player up, so the SDK receives role data for level 1 at
            // sign-in and for level 2 afterwards.
            Play.Do("click " + Home + "Btn_Test");
            string levelUp = "HomeUI/GrowLevTipPanel/Center_Anchor/Background/Btn_OK";
            Assert.True(Play.Until(() => GameObject.Find(levelUp) != null));
            Play.Do("click " + levelUp);
            // The quit runs inside Output so the SDK lines written up to it are captured too.
            Play.Do("quit");
        });
        // The newest upload by write time is the one requested above.
        string upload = File.ReadAllText(Directory.GetFiles(uploads).OrderBy(File.GetLastWriteTimeUtc).Last());
        Assert.Contains(name, upload);
        Assert.Contains("OnGS2CReqInitDataRet", upload);
        foreach (string lev in new[] { "1", "2" })
            Assert.Contains("UCGameSdk.submitExtendData(loginGameRole, {\"roleLevel\":\"" + lev + "\",\"roleId\":\"" + oid + "\",\"roleName\":\"" + name + "\"", output);

        Assert.True(PlayerLoop.Quitting);
        // The server notices the closed link on its own, so the check spins for up to 5000 ms.
        Assert.True(SpinWait.SpinUntil(() => !GameServer.World.ByName(name).Online, 5000));
        // The quit's own line is in the log; the log thread has stopped, so nothing later is.
        GameLog.Log("after the quit");
        // The pause gives a still-running log writer time to write the line, so the line's absence
        // means logging had stopped.
        Thread.Sleep(200);
        string log = File.ReadAllText(GameLog.GetLogFilePath(DateTime.Now));
        Assert.Contains("程序退出", log);
        Assert.DoesNotContain("after the quit", log);
    }
}
