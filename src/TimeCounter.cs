/*
 * Measures wall-clock milliseconds between Start and Stop through one shared static instance and
 * logs a banner at each end. Stop must follow Start or ResetTimeCounter, or it measures from the
 * default DateTime.
 */
using UnityEngine;
using System;


public class TimeCounter
{
    public static readonly TimeCounter Instance = new TimeCounter();
    private DateTime Timer_;

    public void ResetTimeCounter()
    {
        Timer_ = System.DateTime.Now;
    }

    public void Start(object message)
    {
        GameLog.Log("================[" + message + "]Begin================");
        ResetTimeCounter();
    }

   

    public void Stop(object message)
    {
        System.DateTime iEnd = System.DateTime.Now;
        // Uses local DateTime.Now at both ends, so the value is elapsed milliseconds as a double,
        // e.g. 12.5.
        double nConsume = iEnd.Subtract(Timer_).TotalMilliseconds;
        GameLog.Log("================[" + message + "][" + nConsume + "]End================");
    }
}
