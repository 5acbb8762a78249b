/*
 * Layout wrapper for a radio button made of an icon sprite and a child label. Its CheckState and
 * Tips children are toggled to show selection and a hint. Its width covers the icon plus the
 * label, so layouts leave room for both.
 */
using UnityEngine;

public class sjRadioBtn : Layout {
	UIWidget 	IconContainer_;
	UIWidget 	TextContainer_;
	GameObject 	CheckState_;
	UILabel 	Text_;
	/// <summary>
	/// Caller-defined key that sjRadioBtnGroup uses to find, check, retitle and tip this button.
	/// </summary>
	public int 	LogicType;
	GameObject	Tips_;
	
	/// <summary>
	/// Needs children named Text, CheckState and Tips. Tips starts hidden.
	/// </summary>
	void Awake () {
		IconContainer_ = gameObject.GetComponent<UISprite>().GetComponent<UIWidget>();
		Text_ = transform.FindChild("Text").GetComponent<UILabel>();
		CheckState_ = transform.FindChild("CheckState").gameObject;
		TextContainer_ = Text_.GetComponent<UIWidget>();
		Text_.text = string.Empty;
		Tips_ = transform.FindChild("Tips").gameObject;
		Tips_.SetActive(false);
	}
	
	public override void UpdatePosition(Vector3 pos)
	{
		gameObject.transform.localPosition = pos;
	}
	
	public override Vector3 GetPosition()
	{
		return gameObject.transform.localPosition;
	}
	
	public override int GetHeight()
	{
		return IconContainer_.height;
	}
	
	public override int GetWidth()
	{
		return IconContainer_.width + TextContainer_.width;
	}
	
	public void SetText(string text)
	{
		Text_.text = text;
	}
	
	public void SetCheckState(bool bCheck)
	{
		CheckState_.SetActive(bCheck);
	}
	
	/// <summary>
	/// The icon object and the label both get the same handler, so a click on either one counts. A
	/// later call replaces the earlier handler.
	/// </summary>
	public void SetOnClickEvent(UIEventListener.VoidDelegate click)
	{
		UIEventListener.Get(gameObject).onClick 	= click;
		UIEventListener.Get(Text_.gameObject).onClick = click;
	}
	
	public void ShowTipState(bool isShow)
	{
		Tips_.SetActive(isShow);
	}
}
