/*
 * Routes game analytics events through one shared instance to AnalyticsLoggerManager. Static entry
 * points forward to virtual Do methods. DoTrackEvent drops events unless the instance is started,
 * and records each event name in PlayerPrefs so that first-time-only events are sent once per
 * device. Initialize or StartSession must run before tracking, because EndSession and FlushSession
 * clear the started flag.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class Analytics {

	private string DeviceToken_;
    private bool Started_;
	
	/// <summary>
	/// Only DoTrackEvent reads through this property; the shown code writes Started_ directly, so
	/// the setter's log never runs.
	/// </summary>
	private bool Started
    {
        get
        {
            return Started_;
        }
        set
        {
            Debug.Log("Setting analytics started: " + value);
            Started_ = value;
        }
    }
    
	private Analytics() {}

    /// <summary>
    /// Created when the class is first used; the private constructor keeps it the only instance.
    /// </summary>
    private static readonly Analytics Instance_ = new Analytics();
    public static string BUY_ITEM_EVENT = "BuyItem";
	
	private static Analytics GetInstance() {
		return Instance_;
	}
	
	public static void TrackEvent(string eventName) {
		GetInstance().DoTrackEvent(eventName, null, false);
	}
	
	public static void TrackEvent(string eventName, Dictionary<string, object> parameters) {
		GetInstance().DoTrackEvent(eventName, parameters, false);
	}
	
	public static void TrackEvent(string eventName, bool firstTimeOnly) {
		GetInstance().DoTrackEvent(eventName, null, firstTimeOnly);
	}
	
	public static void TrackEvent(string eventName, Dictionary<string, object> parameters, bool firstTimeOnly) {
		GetInstance().DoTrackEvent(eventName, parameters, firstTimeOnly);
	}
	
	public static void TrackRetention() {
	}
	
	public static void FirstTimeUserAnalytics() {
		Instance_.DoFirstTimeUserAnalytics();
	}
	
	/// <summary>
	/// Marks the instance started without sending a session event, so tracking works before
	/// StartSession is called.
	/// </summary>
	public static void Initialize() {
		GetInstance().Started_ = true;

        AnalyticsLoggerManager.Instance.OnLoggedIn();
	}
	
	public static void EndSession() {
		GetInstance().DoEndSession();
	}
	
	public static void FlushSession() {
		GetInstance().DoFlushSession();
	}
	
	protected virtual void DoEndSession() {
		Started_ = false;	

        if (AnalyticsLoggerManager.Instance != null)
        {
            AnalyticsLoggerManager.Instance.EndSession();
        }
	}
	
	/// <summary>
	/// Like ending a session, flushing clears the started flag, so later events are dropped until
	/// the session is started again.
	/// </summary>
	protected virtual void DoFlushSession() {
		Started_ = false;
        AnalyticsLoggerManager.Instance.FlushSession();
	}
	
	public static void StartSession()
	{
		// Must run first because it sets the started flag; without it, DoTrackEvent would drop the
		// SessionStart event below.
		GetInstance().DoStartSession();
		
		string eventKey = "SessionStart.iOS";
		
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		parameters.Add("dvce_id", UnityEngine.SystemInfo.deviceUniqueIdentifier);
		TrackEvent(eventKey, parameters);
	}

    public static void TrackNotificationOpenedString(string notificationJson)
    {
        if (string.IsNullOrEmpty(notificationJson))
        {
            GameLog.LogError("notificationJson is empty.");
            return;
        }

        Dictionary<string, string> dictionary = null;
		
        // Every value must be a string. The pairs are then copied with a notif_ prefix, so a key
        // id with value 7 becomes notif_id = 7.
        dictionary = JsonMapper.ToObject<Dictionary<string, string>>(notificationJson);
        

        if (dictionary == null)
        {
            GameLog.LogError("dictionary == null");
            return;
        }

        Dictionary<string, object> eventParameters = null;

        foreach (KeyValuePair<string, string> kvp in dictionary)
        {
            if (!string.IsNullOrEmpty(kvp.Key) && !string.IsNullOrEmpty(kvp.Value))
            {
                if (eventParameters == null)
                {
                    eventParameters = new Dictionary<string, object>();
                }

                eventParameters["notif_" + kvp.Key] = kvp.Value;
            }
        }

        // No event is sent unless some pair had both a non-empty key and a non-empty value, and
        // the event still goes through DoTrackEvent's started check.
        if (eventParameters != null)
        {
            GetInstance().DoTrackEvent("localNotificationOpened", eventParameters, false);
        }
        
    }
	
	public static void OnLoggedIn() {
		GetInstance().DoOnLoggedIn();
	}

	protected virtual void DoStartSession()
    {
		Started_ = true;
        AnalyticsLoggerManager.Instance.StartSession();
	}
	
	protected virtual void DoOnLoggedIn() {
        AnalyticsLoggerManager.Instance.OnLoggedIn();
	}
	
	protected virtual void DoTrackRetention() {
	}
	
	private int GetDaysBetween(System.DateTime lastDate, System.DateTime currentDate) {
		return (currentDate - lastDate).Days;
	}
	
	private bool ShouldSendFirstEvent(string eventName) {
        return false;
	}
	
	protected virtual void DoTrackEvent(string eventName, Dictionary<string, object> parameters, bool firstTimeOnly) {
		if (!Started) {
			return;
		}
		
		if (string.IsNullOrEmpty(eventName)) {
			return;
		}
		
		if (parameters == null) {
			parameters = new Dictionary<string, object>();
		}

        // A stored 1 means this event name was logged before on this device; an unset key reads as
        // 0.
        bool canLogEvent = PlayerPrefs.GetInt("LoggedAnalyticEvent" + eventName) == 0;

        if (firstTimeOnly)
        {
            if (canLogEvent)
            {
                DoLogEvent(eventName, parameters);
            }
        } else {
			// ShouldSendFirstEvent returns false, so this path logs only the plain event, once per
			// call.
			if (ShouldSendFirstEvent(eventName)) {
                if (canLogEvent)
                {
                    DoLogEvent("First_" + eventName, parameters);
                }
			}
			DoLogEvent(eventName, parameters);
		}

        // Set after every call that passes the guards, including skipped first-time-only calls, so
        // any later firstTimeOnly call for this name logs nothing.
        PlayerPrefs.SetInt("LoggedAnalyticEvent" + eventName, 1);
	}

    protected void AddStandardParameters(Dictionary<string, object> parameters)
    {
        if (Player.Instance != null)
        {
        }
    }
	
	private static string GetLocale() {
        return "China";
	}
	
	private static string GetDevice() {
		try {
			return SystemInfo.deviceModel;
		} catch {
			return "unknown";
		}
	}
	
	private static string GetOS() {
		try {
			return SystemInfo.operatingSystem;
		} catch {
			return "unknown";
		}
	}
	
	private static string GetPlatform() {
        return "android";
	}
	
	/// <summary>
	/// AddStandardParameters receives the same dictionary instance that is then handed to the
	/// logger manager.
	/// </summary>
	protected virtual void DoLogEvent(string eventName, Dictionary<string, object> parameters) {
        AddStandardParameters(parameters);

        AnalyticsLoggerManager.Instance.LogEvent(eventName, parameters);
	}
	
	private void DoFirstTimeUserAnalytics() {
	}
}
