/*
 * Shows a spinning connect indicator loaded from a Resources prefab. StartWaiting shows the panel
 * and starts a 20-second timeout, and Update turns the icon 10 degrees whenever at least 5 ms have
 * passed since its last step. The timeout or StopWaiting hides the panel, and both timers use
 * DateTime.Now rather than frame time.
 */
using UnityEngine;
using System;

public class LoginWaitingPanel : MonoBehaviour
{
    private GameObject ConnectStatus_;
    private int ConnectStatusAngle_;
    private DateTime ConnectStatusTimer_;
    private DateTime WaitTimeoutTimer_;

    private bool StartWaiting_ = false;

    private void Awake()
    {
        ConnectStatus_ = transform.FindChild("Center_Anchor/ConnectStatus").gameObject;
    }//Awake

    // Use this for initialization
    void Start()
    {

    }//Start

    public static LoginWaitingPanel CreateNew(GameObject parent)
    {
        GameObject prefab = Resources.Load("Prefabs/Login/LoginWaitingPanel") as GameObject;
        GameObject go = GameObject.Instantiate(prefab) as GameObject;
        LoginWaitingPanel panel = go.AddComponent<LoginWaitingPanel>();
        panel.transform.parent = parent.transform;
        panel.gameObject.SetActive(true);
        panel.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        panel.enabled = true;

        return panel;
    }//CreateNew

    void ResetConnectStatusTimer()
    {
        ConnectStatusTimer_ = System.DateTime.Now;
    }//ResetConnectStatusTimer
    bool IsOverConnectStatusTimer()
    {
        DateTime now = System.DateTime.Now;
        double ms = now.Subtract(ConnectStatusTimer_).TotalMilliseconds;
        // A 5 ms threshold is shorter than most frame times, so in practice the icon steps once
        // per frame.
        return ms >= 5.0;
    }//bool

    void ResetWaitTimeoutTimer()
    {
        WaitTimeoutTimer_ = System.DateTime.Now;
    }//ResetWaitTimeoutTimer
    bool IsOverWaitTimeoutTimer()
    {
        DateTime now = System.DateTime.Now;
        double ms = now.Subtract(WaitTimeoutTimer_).TotalMilliseconds;
        // 20000 ms, that is 20 s after the last StartWaiting.
        return ms >= 20000.0;
    }//bool


    // Update is called once per frame
    void Update()
    {
        if (!StartWaiting_)
        {
            return;
        }

        if (ConnectStatus_ != null && ConnectStatus_.gameObject.activeSelf )
        {
            if (IsOverConnectStatusTimer())
            {
                ResetConnectStatusTimer();
                //顺时针
                ConnectStatusAngle_ -= 10;
                // Keeps the angle within 0 to 359; stepping down from 0 gives (-10 + 360) % 360 =
                // 350.
                ConnectStatusAngle_ = (ConnectStatusAngle_ + 360) % 360;
                ConnectStatus_.transform.localEulerAngles = new Vector3(0.0f, 0.0f, ConnectStatusAngle_);
            }
        }

        // 等待超时处理
        if (IsOverWaitTimeoutTimer())
        {
            StartWaiting_ = false;
            // The timeout hides the panel and clears the flag; a later StartWaiting restarts both.
            this.gameObject.SetActive(false);
        }

    }//Update

    public void StartWaiting()
    {
        // Activating first lets Update run, and each call restarts the timeout clock.
        this.gameObject.SetActive(true);

        StartWaiting_ = true;
        ResetWaitTimeoutTimer();
    }//StartWaiting

    public void StopWaiting()
    {
        // Only hides the object; Update does not run while it is inactive.
        this.gameObject.SetActive(false);
    }//StopWaiting

}//class
