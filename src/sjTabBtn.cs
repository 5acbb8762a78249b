/*
 * Tab button with a Text label and a Selected flag child. CreateNew builds one from the sjTabBtn
 * template under a parent, at zero position and unit scale, and the checked state is stored in
 * IsChecked_.
 */
using UnityEngine;

public class sjTabBtn : MonoBehaviour {
	UILabel 		Text_;
	public int 		LogicType;
	UIButton 		Button_;
	GameObject 		SelectedFlag_;
	bool 			IsChecked_;
	
	void Awake () {
		Text_ 		= transform.FindChild("Text").GetComponent<UILabel>();
		Button_ 	= gameObject.GetComponent<UIButton>();
		SelectedFlag_ = Button_.transform.FindChild("Selected").gameObject;
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void SetText(string text)
	{
		Text_.text = text;
	}
	
	/// <summary>
	/// Text longer than two characters gets font size 30, and shorter text gets 48. Call this after
	/// SetText, since it reads the current text.
	/// </summary>
	public void SetLabelSize()
	{
		if(Text_.text.Length > 2)
		{
			Text_.fontSize = 30;
		}
		else
		{
			Text_.fontSize = 48;	
		}
	}
	
	public void ShowTipState(bool bShow)
	{
	
	}
	
	public void SetCheckState(bool bCheck)
	{
		if(bCheck)
		{
			SelectedFlag_.SetActive(true);
		}
		else
		{
			SelectedFlag_.SetActive(false);
		}
		IsChecked_ = bCheck;
	}
	
	public static sjTabBtn CreateNew(GameObject parent)
	{
		GameObject prefab = UIGlobal.GetUITemplate("sjTabBtn");
		GameObject childObj = NGUITools.AddChild(parent, prefab);
		// The component is added after AddChild, so when the object is active Awake runs here and
		// needs Text and Selected children in the template.
		sjTabBtn scriptObj 	= childObj.AddComponent<sjTabBtn>();
		
		scriptObj.transform.localPosition 	= new Vector3(0.0f, 0.0f, 0.0f);
		scriptObj.transform.localScale 		= new Vector3(1.0f, 1.0f, 1.0f);
		
		return scriptObj;
	}
	
	public bool IsChecked()
	{
		return IsChecked_;
	}
}
