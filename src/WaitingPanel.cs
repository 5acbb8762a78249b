using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Modal window shown while a reply from the server is awaited; the reply's handler closes it with
/// UIManager.OnCloseWindow&lt;WaitingPanel&gt;. An optional UInt32 argument gives the seconds after
/// which it closes by itself; without one it waits for the reply.
/// </summary>
public class WaitingPanel : UIPanelBehaviour
{
    private GameObject CenterAnchor_;
    private GameObject ConnectStatus_;
    private int ConnectStatusAngle_ = 0;
    private float TimeoutSecs_ = 0;
    private float WaitedSecs_ = 0;

    protected override void OnAwake()
    {
        CenterAnchor_ = transform.FindChild("Center_Anchor").gameObject;
        ConnectStatus_ = CenterAnchor_.transform.FindChild("ConnectStatus").gameObject;
    }

    protected override void OnUpdate()
    {
        // The indicator turns clockwise 10 degrees a frame, as in LoginWaitingPanel.
        ConnectStatusAngle_ = (ConnectStatusAngle_ + 350) % 360;
        ConnectStatus_.transform.localEulerAngles = new Vector3(0.0f, 0.0f, ConnectStatusAngle_);

        WaitedSecs_ += Time.deltaTime;
        if (TimeoutSecs_ > 0 && WaitedSecs_ >= TimeoutSecs_)
        {
            TimeoutSecs_ = 0;
            UIManager.OnCloseWindow<WaitingPanel>();
        }
    }

    protected override IEnumerator OnStart()
    {
        yield break;
    }

    protected override void OnBeginDestroy()
    {
    }

    protected override void OnShow(params object[] args)
    {
        WaitedSecs_ = 0;
        if (args.Length > 0)
        {
            TimeoutSecs_ = (UInt32)args[0];
        }
    }

    protected override void OnReShow()
    {
    }

    protected override void OnClose()
    {
    }

    protected override void OnRegEvent()
    {
    }

    protected override void OnUnregEvent()
    {
    }
}
