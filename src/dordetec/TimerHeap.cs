using System;
using System.Collections.Generic;

namespace dordetec
{
    class TimerData : AbsTimerData
    {
        private Action Handler_;
        public override Delegate ActionHandler
        {
            get { return Handler_; }
            set { Handler_ = (Action)value; }
        }
        public override void DoAction()
        {
            Handler_();
        }
    }

    class TimerData<T> : AbsTimerData
    {
        private Action<T> Handler_;
        public T Arg1;
        public override Delegate ActionHandler
        {
            get { return Handler_; }
            set { Handler_ = (Action<T>)value; }
        }
        public override void DoAction()
        {
            Handler_(Arg1);
        }
    }

    /// <summary>
    /// Millisecond timers, ticked once a frame by GameLogic.Update on the main thread. A timer
    /// first fires `start` ms after AddTimer, then every `interval` ms until DelTimer; an interval
    /// of 0 fires once. Timers due in the same Tick fire in order of due time, then of creation.
    /// The clock is the frame clock, Time.time. Ids start at 1, so 0 means "no timer" to the
    /// callers, and DelTimer of 0 or of a spent id does nothing.
    /// </summary>
    public static class TimerHeap
    {
        private static uint NextTimerID_ = 0;
        private static Dictionary<uint, AbsTimerData> Timers_ = new Dictionary<uint, AbsTimerData>();
        private static PriorityQueue<AbsTimerData, (ulong, uint)> Heap_ = new PriorityQueue<AbsTimerData, (ulong, uint)>();

        public static uint AddTimer(uint start, int interval, Action handler)
        {
            TimerData timer = new TimerData();
            timer.ActionHandler = handler;
            return AddTimer(timer, start, interval);
        }

        public static uint AddTimer<T>(uint start, int interval, Action<T> handler, T arg1)
        {
            TimerData<T> timer = new TimerData<T>();
            timer.ActionHandler = handler;
            timer.Arg1 = arg1;
            return AddTimer(timer, start, interval);
        }

        public static void DelTimer(uint timerId)
        {
            Timers_.Remove(timerId);
        }

        public static void Tick()
        {
            ulong now = GetNowMS();
            AbsTimerData timer;
            (ulong, uint) due;
            while (Heap_.TryPeek(out timer, out due) && due.Item1 <= now)
            {
                Heap_.Dequeue();
                // A deleted timer leaves the heap here.
                if (!Timers_.ContainsKey(timer.TimerID))
                {
                    continue;
                }
                if (timer.ActionInterval > 0)
                {
                    // Keeps the cadence, without firing in bursts after a long frame.
                    timer.UnNextTimeMS = Math.Max(timer.UnNextTimeMS + (ulong)timer.ActionInterval, now + 1);
                    Heap_.Enqueue(timer, (timer.UnNextTimeMS, timer.TimerID));
                }
                else
                {
                    Timers_.Remove(timer.TimerID);
                }
                timer.DoAction();
            }
        }

        private static uint AddTimer(AbsTimerData timer, uint start, int interval)
        {
            timer.TimerID = ++NextTimerID_;
            timer.ActionInterval = interval;
            timer.UnNextTimeMS = GetNowMS() + start;
            Timers_.Add(timer.TimerID, timer);
            Heap_.Enqueue(timer, (timer.UnNextTimeMS, timer.TimerID));
            return timer.TimerID;
        }

        private static ulong GetNowMS()
        {
            return (ulong)(UnityEngine.Time.time * 1000);
        }
    }
}
