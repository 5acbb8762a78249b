/*
 * Sends game analytics events through one persistent manager object to every registered logger.
 * The public LogEvent only enqueues. A repeating TimerHeap callback, OnSendEventTimer, drains that
 * queue: it hands each event to every logger's LogEvent, then calls each logger's SendEvents.
 * EndSession runs the same drain and send, then ends each logger's session and removes the timer.
 * OnDestroy calls EndSession for the registered instance. Each call into a logger has its own
 * try/catch, so a logger that throws is logged and the other loggers still run.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using dordetec;


// Evaluate Directives
#pragma warning disable 162
#pragma warning disable 219
// Type Definitions

    class AnalyticsLoggerManager : MonoBehaviour
    {
        // Members

	private const int POSTING_INTERVAL_SECS_ = 3000;

	/// <summary>
	/// Set by StartSession and cleared by EndSession. Repeated StartSession or EndSession calls do
	/// nothing while the flag already matches.
	/// </summary>
	private bool IsRunning_ = false;

	private static AnalyticsLoggerManager Instance_ = null;
	public static AnalyticsLoggerManager Instance
	{
	    get
	    {
		// Creates the object lazily. AddComponent runs Awake, which registers the instance and
		// attaches the logger. Once OnApplicationQuit has set AppQuit_, no new object is made, so
		// callers can get null during shutdown.
		if (Instance_ == null && AppQuit_ == false)
		{
		    GameLog.LogError ("Analytics Creating Analytics Logger Manager");
		    InstanceGO_ = new GameObject("AnalyticsLoggerManager");
		    Instance_ = InstanceGO_.AddComponent<AnalyticsLoggerManager> ();
		    DontDestroyOnLoad (InstanceGO_);
		}
		return Instance_;
	    }
	}
	private static GameObject InstanceGO_ = null;
	private static bool AppQuit_ = false;


	/// <summary>
	/// Zero means no timer is registered. StartSession and EndSession rely on that value.
	/// </summary>
	private uint EventTimerID_;


	private List<AnalyticsLogger> Loggers_ = new List<AnalyticsLogger> ();
	/// <summary>
	/// Holds events that have not yet been handed to any logger.
	/// </summary>
	private Queue<AnalyticsEventData> EventQueue_ = new Queue<AnalyticsEventData>();


	public void LogEvent (string eventName, Dictionary<string, object> parameters)
	{
	    // Loggers only see this event on the next timer tick or at EndSession.
	    EventQueue_.Enqueue( new AnalyticsEventData(eventName,parameters) );
	}



        #region Public Methods & Operators



	public virtual void StartSession()
	{
	    if (IsRunning_ == false)
	    {
		foreach (AnalyticsLogger logger in Loggers_)
		{
		    try {
			logger.StartSession ();
		    } catch( Exception ex)
		    {
			GameLog.LogError ("StartSession crash! ex:" + ex.ToString());
                    }
		}

		// Discards events logged before the session started.
		EventQueue_.Clear ();
		// Awake already registered a timer, so a new one is only added after EndSession reset the
		// id to 0. Without this check two timers would both call OnSendEventTimer.
		if (EventTimerID_ == 0)
		    EventTimerID_ = TimerHeap.AddTimer (1, POSTING_INTERVAL_SECS_, OnSendEventTimer);
		IsRunning_ = true;
	    }
	}

	public virtual void OnLoggedIn ()
	{
	    foreach (AnalyticsLogger logger in Loggers_)
	    {
		try {
		    logger.OnLoggedIn ();
		} catch( Exception ex)
		{
		    GameLog.LogError ("OnLoggedIn crash! ex:" + ex.ToString());
		}
	    }
	}

	public virtual void FlushSession()
	{
	    // Sends only what loggers already hold. Events still in EventQueue_ wait for the timer.
	    SendEvents ();
	}

	public virtual void EndSession()
	{
	    if (IsRunning_)
	    {
		// The drain and send run only when events are pending. Each logger's EndSession runs
		// either way.
		if (EventQueue_.Count > 0) {
		    while (EventQueue_.Count > 0) {
			ProcessNextQueuedEvent ();
		    }

		    SendEvents ();
		}

		foreach (AnalyticsLogger logger in Loggers_)
		{
		    try {
			logger.EndSession();
		    } catch( Exception ex )
		    {
			GameLog.LogError ("EndSession crash! ex:" + ex.ToString());
                    }
		}

		// Zeroing the id after removing the timer lets a later StartSession register a fresh one.
		TimerHeap.DelTimer (EventTimerID_);
		EventTimerID_ = 0;

		IsRunning_ = false;
	    }
	}

        #endregion


    	void Awake ()
    	{
    	    // A second instance logs and returns without loggers or a timer. It is not destroyed
    	    // here.
    	    if (Instance_ != null && Instance_ != this)
    	    {
        	GameLog.LogError("Seems like we have multiple AnalyticsLoggerManager game objects. Please delete from scene.");
        	return;
    	    }
	    // Set here as well as in the Instance getter, so an instance placed in a scene also
	    // becomes the registered one before InitLoggers uses InstanceGO_.
	    InstanceGO_ = this.gameObject;
    	    Instance_ = this;

	    InitLoggers ();

	    EventTimerID_ = TimerHeap.AddTimer (1, POSTING_INTERVAL_SECS_, OnSendEventTimer);
    	}

	void OnDestroy ()
	{
	    // Only the registered instance ends the session and clears the statics. Destroying a
	    // duplicate leaves the singleton alone.
	    if (Instance_ == this)
	    {
		EndSession ();

		Instance_ = null;
		InstanceGO_ = null;
	    }
	}

	void OnApplicationQuit()
	{
	    AppQuit_ = true;
	}

	void ProcessNextQueuedEvent()
	{
	    if (EventQueue_.Count > 0) {
		AnalyticsEventData next = EventQueue_.Dequeue ();
		if (next != null)
		{
		    // Null entries are skipped. Every other event goes to all loggers.
		    LogEvent (next);
		}
	    }
	}

	void LogEvent (AnalyticsEventData sendEvent)
	{
	    foreach (AnalyticsLogger logger in Loggers_)
	    {
		try {
		    logger.LogEvent (sendEvent);
		} catch( Exception ex )
		{
		    GameLog.LogError ("LogEvent crash! ex:" + ex.ToString());
                }
	    }
	}

	void SendEvents ()
	{
	    foreach (AnalyticsLogger logger in Loggers_)
	    {
		try {
		    logger.SendEvents();
		} catch( Exception ex )
		{
		    GameLog.LogError ("SendEvents crash:" + ex.Message);
		}
	    }
	}


	void AddLogger (AnalyticsLogger newLogger)
	{
	    Loggers_.Add (newLogger);
	}

	void InitLoggers ()
	{
	    AddLogger (InstanceGO_.AddComponent <SJEventLogger> ());
	}

	// called from java side to let us know that a a log event was sent to the eventlogger
	public void NativeMessageToLoggerCallback(string message)
	{
	}

	public void RegisterReferrer(string message)
	{
	    try
	    {
		// Example: "a=1&b=2" gives {a:"1", b:"2"}, and values stay strings. An entry with no '='
		// throws on tuple[1], and a repeated key throws from Dictionary.Add. Either case drops the
		// whole referrer event through the catch below. Text after a second '=' is ignored, so
		// "a=b=c" records a as "b".
		string[] entries = message.Split ('&');
		Dictionary<string, object> paramDict = new Dictionary<string, object > ();
		foreach (string str in entries)
		{
		    string [] tuple = str.Split ('=');
		    paramDict.Add (tuple [0], tuple [1]);
		}
				
		LogEvent ("UserPropChange.Referrer", paramDict);
	    }
	    catch (Exception e)
	    {
		GameLog.LogError ("Analytics Failed to register referrer, ex:" + e.ToString ());
	    }
	}

	// on event timer, send events and requeue the timer to send another in POSTING_INTERVAL_SECS_
	public void OnSendEventTimer()
	{
	    // Loggers are only asked to send when this tick found queued events.
	    if (EventQueue_.Count > 0) {
		while (EventQueue_.Count > 0) {
		    ProcessNextQueuedEvent ();
		}

		SendEvents ();
	    }
	}

    }
