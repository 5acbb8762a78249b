/*
 * Shows a player's PvP rank breakdown. OnShow copies the win count, win points, fail count and
 * fail points from a pb.PvpRankInfo, passed as the first argument, into four labels found once in
 * OnAwake. The close button plays the click sound and closes the panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RankDetailPanel : UIPanelBehaviour
{
    private GameObject CenterAnchor_;
    private GameObject Btn_Close;

    private UILabel WinCount_;
    private UILabel WinPoints_;
    private UILabel FailCount_;
    private UILabel FailPoints_;

    protected override void OnAwake()
    {
        CenterAnchor_ = transform.FindChild("Center_Anchor").gameObject;
        GameObject background = CenterAnchor_.transform.FindChild("Background").gameObject;
        Btn_Close = background.transform.FindChild("Btn_Close").gameObject;
        
        WinCount_ = background.transform.FindChild("WinCount/Value").GetComponent<UILabel>();
        WinPoints_ = background.transform.FindChild("WinPoints/Value").GetComponent<UILabel>();
        FailCount_ = background.transform.FindChild("FailCount/Value").GetComponent<UILabel>();
        FailPoints_ = background.transform.FindChild("FailPoints/Value").GetComponent<UILabel>();
        
        UIEventListener.Get(Btn_Close).onClick = OnClickBtnClose;

        // The close button is registered under the ToHomeUI_RankDetailPanel guide type, so a guide
        // step can point at it.
        GuideButtonManager.Instance.AddBtn(e_GuideButtonType.ToHomeUI_RankDetailPanel, Btn_Close);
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
        // args[0] must be a pb.PvpRankInfo, or the cast throws. Every show overwrites all four
        // labels, so no value from an earlier show remains.
        pb.PvpRankInfo rankInfo = (pb.PvpRankInfo)args[0];

        WinCount_.text = rankInfo.WinCount.ToString();
        WinPoints_.text = rankInfo.WinPoints.ToString();
        FailCount_.text = rankInfo.FailCount.ToString();
        FailPoints_.text = rankInfo.FailPoints.ToString();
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

    private void OnClickBtnClose(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01", false);

        UIManager.OnCloseWindow<RankDetailPanel>();
    }
}
