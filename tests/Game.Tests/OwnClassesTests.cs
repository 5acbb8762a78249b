/*
 * Exercises the event dispatcher, the timer heap and the mail data manager directly, with frames
 * of the player loop advancing the clock the timers read.
 */
using System;
using System.Collections.Generic;
using dordetec;
using pb;
using UnityEngine;
using Xunit;

// Runs frames of the engine stand-in's one world, so it must not run beside other tests that do.
[Collection("PlayerLoop")]
public class OwnClassesTests
{
    [Fact]
    public void EventsReachEachListenerWithTheirArgumentsUntilRemoved()
    {
        List<string> got = new List<string>();
        Action<int, string> first = (n, s) => got.Add("first " + n + s);
        Action<int, string> second = (n, s) => got.Add("second " + n + s);
        Action<int, bool, string, Action> four = (n, b, s, done) => done();
        EventDispatcher.AddEventListener<int, string>("Test.Two", first);
        EventDispatcher.AddEventListener<int, string>("Test.Two", second);
        // Both listeners get 7 and "x" in the order they were added; triggering an event nobody
        // listens for passes without error, and after each removal that listener is skipped, so 9
        // and "z" reach no one.
        EventDispatcher.TriggerEvent<int, string>("Test.Two", 7, "x");
        EventDispatcher.TriggerEvent("Test.NobodyListens");
        EventDispatcher.RemoveEventListener<int, string>("Test.Two", first);
        EventDispatcher.TriggerEvent<int, string>("Test.Two", 8, "y");
        EventDispatcher.RemoveEventListener<int, string>("Test.Two", second);
        EventDispatcher.TriggerEvent<int, string>("Test.Two", 9, "z");
        EventDispatcher.AddEventListener<int, bool, string, Action>("Test.Four", four);
        // The four-argument form hands its last argument, a callback, to the listener, which calls
        // it.
        EventDispatcher.TriggerEvent<int, bool, string, Action>("Test.Four", 1, true, "s", () => got.Add("four done"));
        EventDispatcher.RemoveEventListener<int, bool, string, Action>("Test.Four", four);

        Assert.Equal(new[] { "first 7x", "second 7x", "second 8y", "four done" }, got);
    }

    [Fact]
    public void TimersFireInDueOrderOnceOrRepeatedlyUntilDeleted()
    {
        // An empty scene started here lets frames advance Time.time.
        PlayerLoop.RegisterScene("OwnClassesTests", () => { });
        PlayerLoop.Start("OwnClassesTests");
        List<string> got = new List<string>();
        TimerHeap.AddTimer<string>(30, 0, got.Add, "a30");
        TimerHeap.AddTimer(20, 0, () => got.Add("b20"));
        uint repeat = TimerHeap.AddTimer(100, 100, () => got.Add("every100"));
        TimerHeap.AddTimer<string>(250, 0, got.Add, "once250");
        // A timer deleted straight after it is added never fires.
        TimerHeap.DelTimer(TimerHeap.AddTimer(50, 0, () => got.Add("deleted")));
        // Delays read as milliseconds against Time.time in seconds: by 0.45 s the repeat has fired
        // at 100, 200, 300 and 400, with once250 between the second and third.
        while (Time.time < 0.45f)
        {
            PlayerLoop.Frame();
            TimerHeap.Tick();
        }
        TimerHeap.DelTimer(repeat);
        // Once the repeat is deleted, 0.3 s more of frames adds nothing.
        PlayerLoop.RunFor(0.3f);
        TimerHeap.Tick();

        Assert.Equal(new[] { "b20", "a30", "every100", "every100", "once250", "every100", "every100" }, got);
    }

    static MailBaseInfo Mail(string oid, long sendTick, bool read, int money)
    {
        return new MailBaseInfo { MailOID = oid, Topic = oid, Content = "", SendTick = sendTick, ReadFlag = read, Money = money };
    }

    [Fact]
    public void MailboxListsUndoneMailNewestFirstAndTipsUntilAllIsReadAndTaken()
    {
        MailDataManager mgr = new MailDataManager();
        mgr.AddList(new List<MailBaseInfo> { Mail("old", 100, true, 0), Mail("gift", 200, true, 50), Mail("unread", 150, false, 0) });
        mgr.Add(Mail("new", 300, false, 0), true);
        List<MailData> list = mgr.GetMailDataList(MAILTYPE.ALL);
        // Undone mails come newest first ("gift" is read but its 50 money not yet taken), and the
        // read mail without attachment, "old", comes last.
        list.Sort(new MailDataComparer());
        Assert.Equal(new[] { "new", "gift", "unread", "old" }, list.ConvertAll(m => m.GetOID()));

        list[0].SetReadFlag(true);
        list[2].SetReadFlag(true);
        // Both unread mails are now read, but the untaken money keeps the tip until the appendix
        // result clears it.
        Assert.True(mgr.HasNewData());
        mgr.GetAppendixResult(new GS2CReceiveAppendixRet { mailOID = "gift", RevFlag = true });
        Assert.False(mgr.HasNewData());

        mgr.RemoveList(new List<string> { "old", "gift" });
        Assert.Equal(new[] { "new", "unread" }, mgr.GetMailDataList(MAILTYPE.ALL).ConvertAll(m => m.GetOID()));
        // Adding an OID already held keeps the count at 2, and the re-added unread flag brings the
        // tip back, so the held mail was replaced.
        mgr.Add(Mail("unread", 150, false, 0), true);
        Assert.Equal(2, mgr.GetMailDataList(MAILTYPE.ALL).Count);
        Assert.True(mgr.HasNewData());
    }
}
