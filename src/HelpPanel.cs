/*
 * A help window whose only behaviour is its OK button: OnAwake wires it to play a click sound and
 * close this panel through UIManager, and registers it with the guide manager so tutorials can
 * point at it. The other lifecycle hooks do nothing.
 */
using UnityEngine;

public class HelpPanel : UIPanelBehaviour {
	private GameObject CenterAnchor_;
	private GameObject Btn_OK;
	
	protected override void OnAwake ()
	{
		CenterAnchor_ = transform.FindChild("Center_Anchor").gameObject;
		Btn_OK = CenterAnchor_.transform.FindChild("Btn_Ok").gameObject;
		UIEventListener.Get(Btn_OK).onClick = OnClickBtnOk;
		
		GuideButtonManager.Instance.AddBtn(e_GuideButtonType.ToHomeUI_HelpPanel, Btn_OK);
	}
	protected override void OnUpdate ()
	{
	}
	protected override System.Collections.IEnumerator OnStart ()
	{
		yield break;
	}
	protected override void OnBeginDestroy ()
	{
	}
	protected override void OnShow (params object[] args)
	{
	}
	protected override void OnReShow ()
	{
	}
	protected override void OnClose ()
	{
	}
	protected override void OnRegEvent ()
	{
	}
	protected override void OnUnregEvent ()
	{
	}
	private void OnClickBtnOk(GameObject go)
	{
		UIGlobal.PlayUISound("SFX_Button01", false);
		
		UIManager.OnCloseWindow<HelpPanel>();
	}
}
