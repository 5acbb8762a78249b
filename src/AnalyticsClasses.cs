/*
 * Defines the contract that the analytics manager sends events through, and a logger component
 * that buffers events in a queue. When the logger's SendEvents runs, it posts each event as UTF-8
 * JSON to RuntimeSetting.AnalyticsUrl, starting one coroutine per event. LogEvent only queues, so
 * nothing leaves until FlushSession, EndSession or SendEvents is called. StartSession and
 * OnLoggedIn do nothing here.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using dordetec;


// Evaluate Directives
#pragma warning disable 162
#pragma warning disable 219
// Type Definitions


    public interface AnalyticsLogger
    {
	void LogEvent (AnalyticsEventData sendEvent);
	void OnLoggedIn ();
	void StartSession ();
	void FlushSession ();
	void EndSession ();
	void SendEvents();
    }
    
    public class SJEventLogger : MonoBehaviour, AnalyticsLogger
    {
	// Members
	private string InitilizedClide_;
    	private Queue<AnalyticsEventData> EventQueue_ = new Queue<AnalyticsEventData> ();

	void Awake()
	{
	    // The manager adds this component to its own persistent object, and this keeps that object
	    // alive across scene loads as well.
	    DontDestroyOnLoad (this.gameObject);
	}

	public void LogEvent (AnalyticsEventData sendEvent)
	{
	    if (sendEvent == null) {
		return;
	    }
	    EventQueue_.Enqueue (sendEvent);
    	}

	public void OnLoggedIn ()
	{

	}

	public void StartSession()
	{
	}
	public void FlushSession()
	{
	    SendEvents ();
	}
	public void EndSession()
	{
	    SendEvents ();
	}

	public void SendEvents()
	{
	    // The loop drains the whole queue. When the URL is empty, each event is still dequeued and
	    // dropped rather than kept for a later send.
	    while (EventQueue_.Count > 0) {
		AnalyticsEventData next = EventQueue_.Dequeue ();

		if (next == null) {
		    continue;
		}

		if (RuntimeSetting.AnalyticsUrl.Length > 0) {
		    byte[] postData = Encoding.UTF8.GetBytes (next.ToJsonString ());
		    // Each post runs as its own coroutine on this component, so the loop returns before
		    // any request finishes.
		    StartCoroutine (HttpNetwork.ImmediatelyPost (RuntimeSetting.AnalyticsUrl, postData));
		}
	    }
	}



    }
