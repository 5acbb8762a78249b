/*
 * Makes the Waiting child blink once the panel is shown. ShineWaiting and HideWaiting each
 * schedule the other through Invoke one second later, so the element alternates one second visible
 * and one second hidden.
 */
using UnityEngine;
using System.Collections;

public class BattleWaitingPanel : UIPanelBehaviour 
{
    private GameObject CenterAnchor_;
    
    private GameObject Waiting_;

    
    protected override void OnAwake()
    {
        // Both lookups go by child name, so Center_Anchor and its Waiting child must exist under
        // this object with exactly these names.
        CenterAnchor_ = transform.FindChild("Center_Anchor").gameObject;
        Waiting_ = CenterAnchor_.transform.FindChild("Waiting").gameObject;
    }

    protected override void OnUpdate()
    {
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
        ShineWaiting();
    }

    void ShineWaiting()
    {
        Waiting_.SetActive(true);
        Invoke("HideWaiting", 1f);
    }

    void HideWaiting()
    {
        Waiting_.SetActive(false);
        Invoke("ShineWaiting", 1f);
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
