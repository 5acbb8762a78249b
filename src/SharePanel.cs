/*
 * Offers three share buttons and a shelter area that closes the panel. Each button hands a fixed
 * text and a screenshot path to a method on the current Android activity. OnAwake caches the
 * buttons under Center_Anchor/Background and wires the clicks. OnShow pops the background in with
 * a scale tween. No sharing logic runs in C#; each click only forwards arguments to the Java side
 * by method name.
 */
using UnityEngine;
using System.Collections;

public class SharePanel : UIPanelBehaviour
{
	GameObject CenterAnchor_;
	GameObject Btn_WXQuan_;
	GameObject Btn_WXYou;
	GameObject Btn_XLWB;
	GameObject Shelter_;
    
	protected override void OnAwake()
	{
		CenterAnchor_ = transform.FindChild("Center_Anchor").gameObject;
		Background_ = CenterAnchor_.transform.FindChild("Background").gameObject;

		Btn_WXQuan_ = Background_.transform.FindChild("ShareTypeGrid/Pengyouquan").gameObject;
		Btn_WXYou = Background_.transform.FindChild("ShareTypeGrid/Weixin").gameObject;
		Btn_XLWB = Background_.transform.FindChild("ShareTypeGrid/XLweibo").gameObject;

		Shelter_ = CenterAnchor_.transform.FindChild("Shelter").gameObject;

		UIEventListener.Get(Btn_WXQuan_).onClick = OnClickWXQuan;
		UIEventListener.Get(Btn_WXYou).onClick = OnClickWXYou;
		UIEventListener.Get(Btn_XLWB).onClick = OnClickXLWeibo;
		UIEventListener.Get(Shelter_).onClick = OnClickShelter;

		// The shelter also serves as the guide target for leaving this panel.
		GuideButtonManager.Instance.AddBtn(e_GuideButtonType.ToHomeUI_SharePanel,Shelter_);
	}

	private static string ShareText = "元素之力，听我召唤。加入我们吧，用你的智慧去击败阻挡你的敌人。";
	/// <summary>
	/// Built from Application.persistentDataPath. These handlers only pass the path along; they
	/// never write or check the file.
	/// </summary>
	private static string ShareImagePath = Application.persistentDataPath + "/Screenshot.png";
	void OnClickShelter(GameObject go)
	{
		UIManager.OnCloseWindow<SharePanel>();
	}
	void OnClickWXQuan(GameObject go)
	{
		// Reaches the running activity through UnityPlayer.currentActivity. The using block
		// disposes the class handle after the call.
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			// This handler and the next both call ShareWX; the only difference is the final
			// boolean, false here and true there.
			jo.Call("ShareWX", ShareText, ShareImagePath, false); //调用安卓方法 
		}
	}
	void OnClickWXYou(GameObject go)
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			jo.Call("ShareWX", ShareText, ShareImagePath, true); //调用安卓方法 
		}
	}

	void OnClickXLWeibo(GameObject go)
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			// ShareWeibo takes only the text and the image path, with no flag.
			jo.Call("ShareWeibo", ShareText, ShareImagePath); //调用安卓方法 
		}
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
		PlayUIOpenAni();
	}

	void PlayUIOpenAni()
	{
		// Starting from zero scale makes the background grow to full size over 0.3 seconds every
		// time the panel is shown.
		Background_.transform.localScale = Vector3.zero;
		
		iTween.ScaleTo(Background_,iTween.Hash("scale",Vector3.one,"time",0.3f,"easetype",iTween.EaseType.easeInOutQuad));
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
