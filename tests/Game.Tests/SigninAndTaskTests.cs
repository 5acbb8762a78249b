/*
 * Checks daily sign-in and tasks in two ways. Some tests play the home screen's panels against the
 * GameServer in this process; others call the client's sign-in and task managers directly with
 * data the test builds. The UI tests read state from the scene hierarchy through small helpers,
 * change server state with the admin "newday" command and GameServer.Game.Progress, and compare
 * the gold shown with worked totals. The direct tests set the client clock through GameLogic after
 * ToLogin has loaded the start tables. They then feed in sign-in records and task infos and check
 * the resulting lists and counts.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using pb;
using UnityEngine;
using Xunit;

// Daily sign-in and tasks, played through the home screen against the stand-in server.
[Collection("PlayerLoop")]
public class SigninAndTaskTests
{
    const string Home = "HomeUI/BasePanel/Center_Anchor/";
    const string Tasks = "HomeUI/TaskPanel/Center_Anchor/Background/";

    static string Admin(string command)
    {
        // Blocks on Result so the server has applied the command, such as the day change, before
        // polling starts.
        return new HttpClient().GetStringAsync("http://127.0.0.1:" + GameServer.Settings.Get("HttpPort") + "/admin/" + command).Result;
    }

    static string Text(string path)
    {
        // Throws when the label is missing, so the test fails at the read.
        return GameObject.Find(path).GetComponent<UILabel>().text;
    }

    static bool Active(string path)
    {
        return GameObject.Find(path) != null;
    }

    // F signed, W the day that can be signed (its frame effect), C not yet.
    static string Days()
    {
        // Maps the panel's days, in child order, to one letter each. FWCCCCC, for example, reads
        // as day one signed, day two signable and the rest not yet.
        return string.Concat(GameObject.Find("HomeUI/SigninPanel").GetComponentsInChildren<SigninListItem>().Select(day =>
            day.transform.FindChild("Tip").gameObject.activeSelf ? 'F' : day.transform.FindChild("bg").childCount > 0 ? 'W' : 'C'));
    }

    // The active rows of a list, in their order (asking a blank container for components would
    // grow one).
    static TaskListItem[] Rows(string list)
    {
        Transform view = GameObject.Find(Tasks + "ListGrid/" + list + "/sjScrollView(Clone)").transform;
        // Walks the scroll view's own children, skipping any that are inactive or differently
        // named, so the order follows the hierarchy.
        return Enumerable.Range(0, view.childCount).Select(view.GetChild).Where(row => row.name == "TaskListItem(Clone)" && row.gameObject.activeSelf)
            .Select(row => row.GetComponent<TaskListItem>()).ToArray();
    }

    static string Row(TaskListItem row)
    {
        // Joins the name and progress labels into strings such as "Warm-up 0/1", so whole rows can
        // be compared.
        return row.transform.FindChild("Name").GetComponent<UILabel>().text + " " + row.transform.FindChild("Progress").GetComponent<UILabel>().text;
    }

    [Fact]
    public void TodaysRowIsSignedOnceAndTheNextDayOffersTheNext()
    {
        Play.ToHome("signin1");
        Assert.True(Active(Home + "Btn_Signin/Tip"));
        Play.Do("click " + Home + "Btn_Signin");
        PlayerLoop.RunFor(1);
        // A new account has no day signed, so only day one is signable.
        Assert.Equal("WCCCCCC", Days());
        Assert.Equal("Day 1", GameObject.Find("HomeUI/SigninPanel").GetComponentInChildren<SigninListItem>().Title_.text);

        string firstDay = "click HomeUI/SigninPanel/Center_Anchor/Background/ListContainer/sjScrollView(Clone)/SigninListItem(Clone)";
        Play.Do(firstDay);
        // Signing day one adds 50, so 500 becomes 550.
        Assert.True(Play.Until(() => Text(Home + "Money/Value") == "550", 5));
        Assert.Equal("FCCCCCC", Days());
        Assert.False(Active(Home + "Btn_Signin/Tip"));
        // Clicking the signed day again must change nothing, and the server still counts one day.
        Play.Do(firstDay);
        PlayerLoop.RunFor(1);
        Assert.Equal(1, GameServer.World.BySid("sid-signin1").SigninDays);

        Admin("newday");
        Assert.True(Play.Until(() => Days() == "FWCCCCC", 5));
        Assert.True(Active(Home + "Btn_Signin/Tip"));
        // #2 names the second item on that path. Day two adds 100, so 550 becomes 650.
        Play.Do(firstDay + "#2");
        Assert.True(Play.Until(() => Text(Home + "Money/Value") == "650", 5));
        Assert.Equal("FFCCCCC", Days());
    }

    [Fact]
    public void ABattleFinishesADailyTaskWhoseRewardIsClaimedOnceAndTheDayResetsIt()
    {
        StringWriter errors = new StringWriter();
        TextWriter console = Console.Error;
        // Captures errors written to the console, so the end of the test can check that no
        // exception was reported during the whole flow.
        Console.SetError(errors);
        try
        {
            Play.ToHome("tasks1");
            // The shipped table opens tasks at level 1; raised for this check only.
            GameConfiguration config = DataConfigMgr.Instance.QueryGameConfiguration(1);
            config.TaskOpenLev = 2;
            Play.Do("click " + Home + "BottomBtnsGrid/Btn_Task");
            bool refused = Play.Until(() => Play.Show().Contains("[\"Tasks open at level 2.\"]"), 2);
            // Restored before asserting, so a missing tip does not leave the shared table raised
            // for other tests.
            config.TaskOpenLev = 1;
            Assert.True(refused);
            Assert.False(Active("HomeUI/TaskPanel"));

            Play.Do("click " + Home + "BottomBtnsGrid/Btn_Task");
            PlayerLoop.RunFor(1);
            Assert.Equal(new[] { "Warm-up 0/1", "Ranked player 0/2", "Shopper 0/1" }, Rows("DailyListContainer").Select(Row));
            // At 0/1 the reward button is disabled.
            Assert.False(Rows("DailyListContainer")[0].transform.FindChild("Btn_Reward").GetComponent<UIButton>().isEnabled);
            Play.Do("click " + Tasks + "Btn_Close");

            // A battle against the computer, given up at once, still counts as played.
            GameObject.Find(Home + "BattleItemFrame").GetComponentsInChildren<BattleListItem>()
                .First(item => item.transform.FindChild("Title/Text").GetComponent<UILabel>().text == "Battle the computer").SendMessage("OnClick");
            PlayerLoop.RunFor(1);
            Play.Do("click HomeUI/DifficultySelectPanel/Center_Anchor/Background/Btn_Easy");
            // The surrender button appears once the battle panel is set up. Surrendering and then
            // confirming ends the battle with a result panel.
            Assert.True(Play.Until(() => Active("HomeUI/BattlePanel/Center_Anchor/Background/SelfContainer/LeftButtons/Btn_Surrender"), 10));
            Play.Do("click HomeUI/BattlePanel/Center_Anchor/Background/SelfContainer/LeftButtons/Btn_Surrender");
            PlayerLoop.RunFor(1);
            Play.Do("click HomeUI/SurrenderPanel/Center_Anchor/Background/Btn_Ok");
            Assert.True(Play.Until(() => Active("HomeUI/PveAccountPanel/Center_Anchor/Background/BtnsGrid/Btn_Quit"), 10));
            Play.Do("click HomeUI/PveAccountPanel/Center_Anchor/Background/BtnsGrid/Btn_Quit");
            // The task button's tip appears once a finished task is waiting to be claimed.
            Assert.True(Play.Until(() => Active(Home + "BottomBtnsGrid/Btn_Task/Tip"), 5));

            Play.Do("click " + Home + "BottomBtnsGrid/Btn_Task");
            PlayerLoop.RunFor(1);
            Assert.Equal("Warm-up 1/1", Row(Rows("DailyListContainer")[0]));
            Rows("DailyListContainer")[0].transform.FindChild("Btn_Reward").gameObject.SendMessage("OnClick");
            // The warm-up reward adds 50 to the 500 start, and the claimed row leaves the list.
            Assert.True(Play.Until(() => Text(Home + "Money/Value") == "550", 5));
            Assert.Equal(new[] { "Ranked player 0/2", "Shopper 0/1" }, Rows("DailyListContainer").Select(Row));
            Assert.False(Active(Home + "BottomBtnsGrid/Btn_Task/Tip"));
            Admin("newday");
            // The day change resets the daily tasks, so the claimed warm-up returns at 0/1.
            Assert.True(Play.Until(() => Rows("DailyListContainer").Length == 3, 5));
            Assert.Equal("Warm-up 0/1", Row(Rows("DailyListContainer")[0]));
            Play.Do("click " + Tasks + "Btn_Close");

            // The profile's achievement detail opens the achievement tab; with every achievement
            // claimed that tab is empty, and the next day's reset refreshes it all the same.
            foreach (int type in new[] { 1, 2, 2, 2, 3 })
                GameServer.Game.Progress(GameServer.World.BySid("sid-tasks1"), TASKTYPE.ACHIEVEMENT, type);
            // The Progress calls above leave three achievements to claim on the server for this
            // account. The head icon opens the profile, whose detail button leads to the task
            // panel.
            Play.Do("click " + Home + "IconContainer/HeadIcon");
            PlayerLoop.RunFor(1);
            string detail = "click HomeUI/PlayerInfoPanel/Center_Anchor/Background/DetailInfo/Achievement/DetailButton";
            Play.Do(detail);
            PlayerLoop.RunFor(1);
            // The achievement tab button's sprite shows that the detail button opened that tab.
            Assert.Equal("icon_anniu_l_h", GameObject.Find(Tasks + "Btn_TaskAchievement").GetComponent<UIButton>().normalSprite);
            for (int claimed = 0; claimed < 3; claimed++)
            {
                Rows("AchiveListContainer")[0].transform.FindChild("Btn_Reward").gameObject.SendMessage("OnClick");
                // Each claim drops the first row, so the count goes to 2, 1 and then 0 as claimed
                // runs from 0 to 2.
                Assert.True(Play.Until(() => Rows("AchiveListContainer").Length == 2 - claimed, 5));
            }
            Play.Do("click " + Tasks + "Btn_Close");
            Play.Do(detail);
            PlayerLoop.RunFor(1);
            Admin("newday");
            PlayerLoop.RunFor(1);
            // Even with the list empty, the value shows three of three once the reset has
            // refreshed it.
            Assert.Equal("3/3", Text("HomeUI/PlayerInfoPanel/Center_Anchor/Background/DetailInfo/Achievement/Value"));
        }
        finally
        {
            Console.SetError(console);
        }
        // Checked after the console is restored, so a failure message goes to the real error
        // stream.
        Assert.DoesNotContain("Exception: ", errors.ToString());
    }

    // The start's tables and GameLogic's server clock, as the login screen has them.
    static void ToLogin(string account)
    {
        Play.StartGame(account);
        // The GameLogic object exists once startup has loaded its tables, which the managers below
        // read.
        Assert.True(Play.Until(() => GameObject.Find("GameLogic") != null));
    }

    static string Days(SigninDataManager signs)
    {
        // Takes the first letter of each day's state name, which gives the same F, W and C letters
        // as the panel.
        return string.Concat(signs.GetSignList().Select(day => day.GetState().ToString()[0]));
    }

    [Fact]
    public void SigninDaysUpToTheLastAreDoneAndTheNextWaitsUntilSignedToday()
    {
        ToLogin("signrules");
        // 23:30 UTC on 4 March is already 5 March in the server's day (UTC+8).
        GameLogic.Instance.UpdateCurTick(new DateTimeOffset(2026, 3, 4, 23, 30, 0, TimeSpan.Zero).ToUnixTimeSeconds());
        SigninDataManager signs = new SigninDataManager();
        // Two days signed, with the last one before the server's current day: days one and two are
        // done, day three is signable and today is not yet signed.
        signs.UpdateSignInInfo(2, 20260304);
        Assert.False(signs.IsSignToday());
        Assert.Equal("FFWCCCC", Days(signs));

        int effects = 0;
        Action<bool> effect = shown => effects++;
        // Counts the sign-success event. The second SignSuccess must neither raise it again nor
        // mark another day.
        dordetec.EventDispatcher.AddEventListener<bool>("SigninPanel.SignSuccess", effect);
        signs.SignSuccess();
        signs.SignSuccess();
        dordetec.EventDispatcher.RemoveEventListener<bool>("SigninPanel.SignSuccess", effect);
        Assert.True(signs.IsSignToday());
        Assert.Equal("FFFCCCC", Days(signs));
        Assert.Equal(1, effects);

        // Three days with the last one today, as the server sends after signing, keeps the same
        // state.
        signs.UpdateSignInInfo(3, 20260305);
        Assert.True(signs.IsSignToday());
        Assert.Equal("FFFCCCC", Days(signs));
        // Seven signed days mark the whole week done, whatever the last signed day is.
        signs.UpdateSignInInfo(7, 20260301);
        Assert.Equal("FFFFFFF", Days(signs));
    }

    static TaskInfo Task(string oid, int id, int progress, bool done, bool received, TASKTYPE type = TASKTYPE.DAILY)
    {
        // Builds a task record as the server would send it; the type defaults to daily.
        return new TaskInfo { TaskType = type, OID = oid, ID = id, CurProgress = progress, IsAccomplish = done, IsReceiveReward = received };
    }

    static string[] OIDs(System.Collections.Generic.List<TaskData> list)
    {
        return list.Select(task => task.GetOID()).ToArray();
    }

    [Fact]
    public void TaskListsPutFinishedUnclaimedTasksFirstAndLeaveClaimedOnesOut()
    {
        ToLogin("taskrules");
        TaskManager tasks = new TaskManager();
        // The adds include a duplicate d1 and an unfinished d9; only d1, d2 and d3 reach the daily
        // list.
        tasks.Add(new TaskDailyData(Task("d3", 3, 0, false, false)));
        tasks.Add(new TaskDailyData(Task("d1", 1, 0, false, false)));
        tasks.Add(new TaskDailyData(Task("d2", 2, 2, true, false)));
        tasks.Add(new TaskDailyData(Task("d1", 1, 1, true, true)));
        tasks.Add(new TaskDailyData(Task("d9", 9, 0, false, false)));
        tasks.Add(new TaskAchievementData(Task("a1", 101, 1, true, true, TASKTYPE.ACHIEVEMENT)));
        tasks.Add(new TaskAchievementData(Task("a2", 102, 1, false, false, TASKTYPE.ACHIEVEMENT)));
        tasks.SortTaskList();
        // d2, finished and unclaimed, sorts first, and d1 comes before d3 even though it was added
        // after it.
        Assert.Equal(new[] { "d2", "d1", "d3" }, OIDs(tasks.GetDataList(e_TaskType.Daily)));
        Assert.Equal(2, tasks.QueryDailyData("d2").GetTotalTimes());
        Assert.True(tasks.HasNewDailyAccomplishData());
        // The claimed achievement a1 is left out of the list but still counts as finished in 1/2.
        Assert.Equal(new[] { "a2" }, OIDs(tasks.GetDataList(e_TaskType.Achievement)));
        Assert.Equal("1/2", tasks.GetAchievementFinishedCount() + "/" + tasks.GetAchievementTotalCount());
        // OIDs are looked up by type, so a daily OID is not found among the achievements.
        Assert.Null(tasks.QueryAchievementData("d1"));

        tasks.QueryDailyData("d2").Update(Task("d2", 2, 2, true, true));
        tasks.QueryDailyData("d3").Update(Task("d3", 3, 1, true, false));
        tasks.SortTaskList();
        // Once d2's reward is claimed it leaves the list, and d3, now finished, moves ahead of d1.
        Assert.Equal(new[] { "d3", "d1" }, OIDs(tasks.GetDataList(e_TaskType.Daily)));
        Assert.False(tasks.QueryDailyData("d2").IsShowProgress());
        tasks.ClearDailyTaskList();
        Assert.Empty(tasks.GetDataList(e_TaskType.Daily));
        // Clearing the daily list leaves the achievements untouched.
        Assert.Equal(2, tasks.GetAchievementTotalCount());
    }
}
