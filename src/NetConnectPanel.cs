/*
 * Shows a spinning indicator while a connection attempt runs, and if ten seconds pass first it
 * closes itself and opens NetDisconnectPanel. OnStart launches the StartPlay coroutine, which
 * turns the sprite a step at a time and checks the elapsed time. OnClose clears IsPlayAni_, the
 * flag that ends that loop. OnShow raises the panel's draw depth so it sits above other windows.
 */
using System.Collections;
using UnityEngine;
public class NetConnectPanel : UIPanelBehaviour
{
    //中间锚点
    private GameObject CenterAnchor_ = null;
    //转动的容器
    private GameObject AniSprite_ = null;
    private UIPanel Panel_ = null;
    /// <summary>
    /// Loop flag for StartPlay; cleared on timeout and by OnClose, after which the coroutine exits
    /// at its next check.
    /// </summary>
    private bool IsPlayAni_ = true;        
	//------------------------------------------------------------
	protected override void OnAwake()
	{
        CenterAnchor_ = transform.FindChild("Center_Anchor").gameObject;
        AniSprite_ = CenterAnchor_.transform.FindChild("AniSprite").gameObject;

	    Panel_ = GetComponent<UIPanel>();
	}
	//------------------------------------------------------------
	protected override void OnUpdate()
    {
	}
	//------------------------------------------------------------
	protected override IEnumerator OnStart()
	{
        StartCoroutine(StartPlay());
        yield break;
	}
    IEnumerator StartPlay()
    {
        System.DateTime startTime = System.DateTime.Now;
        // Stops when the flag is cleared or the sprite is missing, so a lookup that failed in
        // OnAwake never spins.
        while (IsPlayAni_ && AniSprite_ != null)
        {
            Vector3 localEulerAngles = AniSprite_.transform.localEulerAngles;
            localEulerAngles.z -= 3;
            // Keeps z in 0..359, e.g. z 1 becomes -2, then (358) % 360 = 358.
            localEulerAngles.z = (localEulerAngles.z + 360) % 360;
            AniSprite_.transform.localEulerAngles = localEulerAngles;                              
            
            //10秒未连通则断开
            System.DateTime endTime = System.DateTime.Now;
            // startTime is taken once when the coroutine begins, so the ten seconds count from the
            // panel's start, not from each step.
            if (endTime.Subtract(startTime).TotalSeconds >= 10)
            {
                // Cleared before closing so the loop ends even if closing does not stop this
                // coroutine.
                IsPlayAni_ = false;
                UIManager.OnCloseWindow<NetConnectPanel>();
                UIManager.OnShowWindow<NetDisconnectPanel>(UIWindowShowMode.DoNothing_SecondWindow);
            }

            // The wait is shorter than a frame, so in practice the sprite turns about once per
            // frame, 3 degrees each time.
            yield return new WaitForSeconds(0.005f);
        }
        yield break;
    }
	//------------------------------------------------------------
	protected override void OnBeginDestroy()
	{
	}
	//------------------------------------------------------------
	protected override void OnShow(params object[] args)
	{
	    // Fixed depth applied on every show; NetDisconnectPanel exposes SetDepth for the same
	    // property.
	    Panel_.depth = 301;
    }
	//------------------------------------------------------------
	protected override void OnReShow()
	{
	}
	//------------------------------------------------------------
	protected override void OnClose()
	{
        IsPlayAni_ = false;
	}
	//------------------------------------------------------------
	protected override void OnRegEvent()
	{
	}
	//------------------------------------------------------------
	protected override void OnUnregEvent() 
	{
	}
}
