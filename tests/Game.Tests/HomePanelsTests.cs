/*
 * Checks the home screen's panels (profile, gift code, settings, help, the test buttons and
 * analytics events) by clicking scene paths and reading labels, sprites, toggles and sliders, with
 * a fresh role per test. Click, Label, Shown, Widget and TipShown all look objects up by path at
 * the moment of the call, so each reads the scene as it is after the previous step. HomeRulesTests
 * then checks local storage encryption and the level table with no UI.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The home screen's own panels, each reached by a new role from the home screen. The home
// screen's announcement is left open: the newbie guide waits for a bare home screen, and its first
// step closes every other window.
[Collection("PlayerLoop")]
public class HomePanelsTests
{
    const string Home = "HomeUI/BasePanel/Center_Anchor/";
    const string Info = "HomeUI/PlayerInfoPanel/Center_Anchor/Background/";
    const string Gift = "HomeUI/GiftPanel/Center_Anchor/Background/";
    const string Setting = "HomeUI/SettingPanel/Center_Anchor/BG/";

    static void Click(string path)
    {
        // Play.Do answers with an empty string on success, so any other reply fails the test at
        // the step that went wrong.
        Assert.Equal(string.Empty, Play.Do("click " + path));
    }

    static string Label(string path)
    {
        // Throws if the path is not in the scene; callers use it only after the panel is known to
        // be open.
        return GameObject.Find(path).GetComponent<UILabel>().text;
    }

    static bool Shown(string path)
    {
        return GameObject.Find(path) != null;
    }

    static T Widget<T>(string path)
    {
        return GameObject.Find(path).GetComponent<T>();
    }

    static bool TipShown(string text)
    {
        // Matches the line Play.Show prints for a tip label: the path ending, two spaces, then the
        // text quoted in brackets.
        return Play.Show().Contains("/TagPos/TipsTextItem(Clone)/LbInfo  [\"" + text + "\"]");
    }

    [Fact]
    public void ProfileShowsTheRoleAndLeadsToTheShopsGoldAndTheAchievements()
    {
        Play.ToHome("profile1");
        Click(Home + "IconContainer/HeadIcon");

        Assert.Equal(Player.Instance.GetName(), Label(Info + "Name/name_di/Text"));
        Assert.Equal("green_50x50", Widget<UISprite>(Info + "Name/Faction").spriteName);
        // A new role's starting values: 500 money, level 1 with 0 of the 100 exp it needs, and no
        // battles, wins or achievements out of 3.
        Assert.Equal("500", Label(Info + "Money/money_di/Value"));
        Assert.Equal("1", Label(Info + "Exp/Lv/Value"));
        Assert.Equal("0/100", Label(Info + "Exp/ExpValue"));
        Assert.Equal("0", Label(Info + "DetailInfo/BattleCount/Value"));
        Assert.Equal("0", Label(Info + "DetailInfo/WinCount/Value"));
        Assert.Equal("0/3", Label(Info + "DetailInfo/Achievement/Value"));

        // The money's add button opens the shop on its second tab, Gold, selected, while the first
        // tab (no suffix) is not selected.
        Click(Info + "Money/AddButton");
        string shop = Play.Show();
        Assert.Contains("TabBtnContainer/sjTabBtn(Clone)#2/Text  [\"Gold\"]", shop);
        Assert.Contains("TabBtnContainer/sjTabBtn(Clone)#2/Selected\n", shop);
        Assert.DoesNotContain("TabBtnContainer/sjTabBtn(Clone)/Selected", shop);
        Click("HomeUI/ShopPanel/Center_Anchor/Btn_Close");

        Click(Info + "DetailInfo/Achievement/DetailButton");
        Assert.Equal("icon_anniu_l_h", Widget<UISprite>("HomeUI/TaskPanel/Center_Anchor/Background/Btn_TaskAchievement").spriteName);
        Click("HomeUI/TaskPanel/Center_Anchor/Background/Btn_Close");

        Click("HomeUI/PlayerInfoPanel/Center_Anchor/Btn_Back");
        Assert.False(Shown("HomeUI/PlayerInfoPanel"));
    }

    [Fact]
    public void GiftCodeGivesItsRewardsOnceAndEveryOtherCaseHasItsOwnTip()
    {
        Play.ToHome("gift1");
        Click(Home + "IconContainer/HeadIcon");
        Click(Info + "DetailInfo/ChangeID/GiftButton");

        // An empty input is answered with its own tip.
        Click(Gift + "ButtonOk");
        // A tip stays long enough for a `show` typed after the click to list it.
        Play.Do("wait 1");
        Assert.True(TipShown("Please enter a gift code."));

        // Codes and tips pair up by index: the first use redeems, the same code again is reported
        // as used, and an unknown code as missing. WaitingPanel shows while each request is out
        // and must be gone once its tip appears.
        string[] tips = { "Gift code redeemed.", "This gift code has already been used.", "This gift code does not exist." };
        string[] codes = { "GIFT2024", "GIFT2024", "NOSUCHCODE" };
        for (int i = 0; i < codes.Length; ++i)
        {
            Assert.Equal(string.Empty, Play.Do("type " + Gift + "Input " + codes[i]));
            Click(Gift + "ButtonOk");
            Assert.True(Shown("HomeUI/WaitingPanel"));
            if (i == 0)
                Assert.True(Play.Until(() => TipShown("You got Gold x200"), 5) && Play.Until(() => TipShown("You got Moon x2"), 5));
            Assert.True(Play.Until(() => TipShown(tips[i]), 5));
            Assert.False(Shown("HomeUI/WaitingPanel"));
        }
        // 500 starting money plus the 200 gold gives 700. The four moons (item 3) are the role's
        // two plus the two from the code.
        Assert.Equal("700", Label(Home + "Money/Value"));
        Assert.Equal(4, Player.Instance.ItemDataMgr.QueryBattleItemList().Find(item => item.GetItemRef().ID == 3).GetCount());
    }

    [Fact]
    public void SettingsApplyAtOnceAndAreKeptAcrossARestart()
    {
        Play.ToHome("settings1");
        // The source is taken before settings open, so the checks below watch that same object.
        AudioSource music = UIGlobal.AudioSourceBackground_;
        Click(Home + "Btn_Setting");
        Assert.True(music.isPlaying);
        // Turning music off stops it at the next frame. After it is turned back on, a drag of -50
        // from full leaves the slider and volume at 0.5, and the later -75 drag gives 0.25.
        Click(Setting + "MusicSlider/Toggle");
        PlayerLoop.Frame();
        Assert.False(music.isPlaying);
        Click(Setting + "MusicSlider/Toggle");
        Assert.Equal(string.Empty, Play.Do("drag " + Setting + "MusicSlider -50 0"));
        PlayerLoop.Frame();
        Assert.True(music.isPlaying);
        Assert.Equal(0.5f, music.volume, 3);
        // Sound effects are turned off before the drag, so clicking help afterwards creates no
        // "One shot audio" object.
        Click(Setting + "AudioSlider/Toggle");
        Assert.Equal(string.Empty, Play.Do("drag " + Setting + "AudioSlider -75 0"));
        Click(Setting + "BtnsContainer/OkButton");
        Assert.False(Shown("HomeUI/SettingPanel"));
        PlayerLoop.Frame();
        Click(Home + "Btn_Help");
        Assert.False(Shown("One shot audio"));

        // After a restart the stored settings come back: music playing at 0.5, sound effects off
        // at 0.25. Turning effects back on makes the help click play a one-shot sound again.
        Play.StartGame("settings1", true);
        Play.SignInToHome();
        Assert.True(UIGlobal.AudioSourceBackground_.isPlaying);
        Assert.Equal(0.5f, UIGlobal.AudioSourceBackground_.volume, 3);
        Click(Home + "Btn_Setting");
        Assert.False(Shown("One shot audio"));
        Assert.True(Widget<UIToggle>(Setting + "MusicSlider/Toggle").value);
        Assert.Equal(0.5f, Widget<UISlider>(Setting + "MusicSlider").value, 3);
        Assert.False(Widget<UIToggle>(Setting + "AudioSlider/Toggle").value);
        Assert.Equal(0.25f, Widget<UISlider>(Setting + "AudioSlider").value, 3);
        Click(Setting + "AudioSlider/Toggle");
        Click(Setting + "BtnsContainer/OkButton");
        Click(Home + "Btn_Help");
        Assert.True(Shown("One shot audio"));
    }

    [Fact]
    public void HelpOpensAndCloses()
    {
        Play.ToHome("help1");
        Click(Home + "Btn_Help");
        Assert.True(Shown("HomeUI/HelpPanel"));
        Click("HomeUI/HelpPanel/Center_Anchor/Btn_Ok");
        Assert.False(Shown("HomeUI/HelpPanel"));
    }

    [Fact]
    public void TestAddExpLevelsUpThroughThePopupAndTheHomeScreenShowsTheNewLevelExpAndMoney()
    {
        Play.ToHome("levelup1");
        const string Popup = "HomeUI/GrowLevTipPanel/Center_Anchor/Background/";
        // Btn_Test adds exp. The popup reports level 1 to 2 and a reward of 100, and the home bar
        // restarts at 0 of the 150 needed for level 3.
        Click(Home + "Btn_Test");
        // The popup shows once the home screen's exp bar has swept up to the new level.
        Assert.True(Play.Until(() => Shown(Popup + "Btn_OK"), 10));
        Assert.Equal("Lv1", Label(Popup + "Lev/OrigLev/Value"));
        Assert.Equal("Lv2", Label(Popup + "Lev/NewLev/Value"));
        Assert.Equal("100", Label(Popup + "Reward/Container/sjRewardTipItem(Clone)/Value"));
        Assert.Equal("2", Label(Home + "ExpSlider/Lev/Value"));
        Assert.Equal("0/150", Label(Home + "ExpSlider/Label"));
        Assert.Equal(0f, Widget<UISlider>(Home + "ExpSlider").value);

        Click(Popup + "Btn_OK");
        Assert.False(Shown("HomeUI/GrowLevTipPanel"));
        // The 100 reward is added to the 500 start once the popup is confirmed, giving 600.
        Assert.True(Play.Until(() => Label(Home + "Money/Value") == "600", 5));
        Click(Home + "IconContainer/HeadIcon");
        Assert.Equal("2", Label(Info + "Exp/Lv/Value"));
        Assert.Equal("0/150", Label(Info + "Exp/ExpValue"));
    }

    [Fact]
    public void TestToolsToggleTheConsoleAndLeaveABattle()
    {
        Play.ToHome("tools1");
        Click(Home + "Btn_Console");
        // Play.Show tags GameLogic with "[console shown]" only while the console is open, so the
        // second click must remove it.
        Assert.Contains("GameLogic  [console shown]", Play.Show());
        Click(Home + "Btn_Console");
        Assert.DoesNotContain("console shown", Play.Show());

        // A new role's first battle is the guide's, which starts once the announcement is closed.
        Click("HomeUI/AnnouncementPanel/Center_Anchor/Btn_Ok");
        Assert.True(Play.Until(() => Shown("HomeUI/GuideMask/Center_Anchor/Collider"), 20));
        Click("HomeUI/GuideMask/Center_Anchor/Collider");
        // Quitting the guide's battle returns straight to the home screen.
        Assert.True(Play.Until(() => Shown("HomeUI/BattlePanel/Center_Anchor/Background/Btn_Quit"), 10));
        Click("HomeUI/BattlePanel/Center_Anchor/Background/Btn_Quit");
        Assert.False(Shown("HomeUI/BattlePanel"));
        Assert.True(Shown(Home + "IconContainer/HeadIcon"));
    }

    [Fact]
    public void EventsArePostedToTheAnalyticsUrl()
    {
        Play.ToHome("analytics1");
        Click(Home + "BattleItemFrame/Container/sjScrollView(Clone)/BattleListItem(Clone)");
        Click("HomeUI/StatusTipPanel/Center_Anchor/Background/Btn_Bottom");
        // The player name as it appears inside a posted JSON event, so only events from this role
        // match.
        string name = "\"PlayerName\":\"" + Player.Instance.GetName() + "\"";
        // Both events wait in the queue for the posting timer, then go out one post each.
        Assert.True(Play.Until(() => Posted("PVP_Clicked", name) && Posted("PVP_Finished", name), 10));
        // Btn_Bottom on the status tip cancels the match, so the finished event must carry
        // IsCancelMatch true.
        Assert.Contains(Posted(), e => e.StartsWith("{\"PVP_Finished\":{") && e.Contains(name) && e.Contains("\"IsCancelMatch\":true"));
    }

    static string[] Posted()
    {
        // ToArray copies the events while the lock is held, so the searches in the overload below
        // scan a snapshot.
        lock (GameServer.World.Lock)
            return GameServer.World.AnalyticsEvents.ToArray();
    }

    static bool Posted(string eventName, string name)
    {
        return Posted().Any(e => e.StartsWith("{\"" + eventName + "\":{") && e.Contains(name));
    }
}

// The rules the home panels rest on. LocalStorage's file is the one the running game uses, hence
// the collection.
[Collection("PlayerLoop")]
public class HomeRulesTests
{
    [Fact]
    public void EncryptedRecordsAreStoredAsCipherTextReadBackDecryptedAndReplacedOnSave()
    {
        // The shared instance writes the game's own storage file, so records saved here are
        // visible to the running game.
        LocalStorage storage = LocalStorage.Instance;
        storage.SaveRecord("TestSecret", "pass:word", true);
        storage.SaveRecord("TestPlain", "a:b");
        // A plain load of an encrypted record returns the cipher text, equal to Encrypt of the
        // value, and a decrypting load returns the value; values holding a colon must survive
        // both.
        Assert.NotEqual("pass:word", storage.LoadRecord("TestSecret"));
        Assert.Equal(storage.Encrypt("pass:word"), storage.LoadRecord("TestSecret"));
        Assert.Equal("pass:word", storage.LoadRecord("TestSecret", true));

        storage.SaveRecord("TestSecret", "new", true);
        Assert.Equal("new", storage.LoadRecord("TestSecret", true));
        Assert.Equal("a:b", storage.LoadRecord("TestPlain"));
        // Saving an empty value and loading a key that was never saved both read back as an empty
        // string.
        storage.SaveRecord("TestSecret", string.Empty, true);
        Assert.Equal(string.Empty, storage.LoadRecord("TestSecret", true));
        Assert.Equal(string.Empty, storage.LoadRecord("TestMissing", true));
    }

    [Fact]
    public void TheLevelTableKeepsTheFirstRowOfALevelAndKnowsItsTopLevel()
    {
        GrowPlayerLevDataManager levels = new GrowPlayerLevDataManager();
        // Rows go in out of order and level 2 appears twice: Query keeps the first row (150, not
        // 999), returns null for level 3, and GetMaxLev still reports 2.
        levels.Add(new GrowPlayerLevData(new pb.GrowPlayerLev { Lev = 2, NeedExp = 150 }));
        levels.Add(new GrowPlayerLevData(new pb.GrowPlayerLev { Lev = 1, NeedExp = 100 }));
        levels.Add(new GrowPlayerLevData(new pb.GrowPlayerLev { Lev = 2, NeedExp = 999 }));

        Assert.Equal(100, levels.Query(1).GetNeededExp());
        Assert.Equal(150, levels.Query(2).GetNeededExp());
        Assert.Null(levels.Query(3));
        Assert.Equal(2, levels.GetMaxLev());
    }
}
