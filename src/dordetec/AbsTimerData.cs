/*
 * Base for a timer entry that holds an id, an interval and a next due time in milliseconds;
 * subclasses supply the action to run and the delegate it invokes.
 */
using System;

namespace dordetec
{
    abstract class AbsTimerData
    {
        private uint TimerID_;
        public uint TimerID
        {
            get { return TimerID_; }
            set { TimerID_ = value; }
        }

        private int ActionInterval_;
        public int ActionInterval 
        {
            get { return ActionInterval_; }
            set { ActionInterval_ = value; }
        }
        private ulong UnNextTimeMS_;
        public ulong UnNextTimeMS
        {
            get { return UnNextTimeMS_; }
            set { UnNextTimeMS_ = value; }
        }
        public abstract void DoAction();
        public abstract Delegate ActionHandler {get; set;}
    }
}
