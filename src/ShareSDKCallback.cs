/*
 * Receives share-related callbacks as public methods on a Unity component; each handler only
 * writes a log line, and a successful share also shows a "share succeeded" tip.
 */
using UnityEngine;

public class ShareSDKCallback : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
    {
	    
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    public void WXReqGetMsgCallback()
    {
        GameLog.Log("WXReqGetMsgCallback");
    }

    public void WXReqShowMsgCallback()
    {
        GameLog.Log("WXReqShowMsgCallback");
    }

    public void ShareSuccess()
    {
        GameLog.Log("分享成功");
        Tips.Text("分享成功");
    }

    public void WeChatQuanNotSupprt()
    {
        GameLog.Log("api不支持朋友圈发送");
    }

}
