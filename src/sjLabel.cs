/*
 * Layout wrapper for a text label whose size grows freely with its text until SetMaxWidth fixes
 * the width and lets only the height change.
 */
using UnityEngine;

public class sjLabel : Layout {
	
	UILabel Text_;
	UIWidget Widget_;
	// Use this for initialization
	void Awake () {
		Text_ 	= gameObject.GetComponent<UILabel>();
		// ResizeFreely lets the widget's width and height follow the text, and these are what
		// GetWidth and GetHeight report to layouts.
		Text_.overflowMethod = UILabel.Overflow.ResizeFreely;
		Widget_ = Text_.GetComponent<UIWidget>();
		Text_.text = string.Empty;
	}
	
	public override int GetHeight()
	{
		return Widget_.height;
	}
	
	public override int GetWidth()
	{
		return Widget_.width;
	}
	
	public int GetTextHeight()
	{
		return (int)(Widget_.localSize.y);
	}
	
	public int GetTextWidth()
	{
		return (int)(Widget_.localSize.x);
	}
	
	public void UpdateUI(string text, int fontSize, Color color)
	{
		Text_.text = text;
		Text_.fontSize = fontSize;
		// The colour is applied as a gradient whose top and bottom are equal, which gives a single
		// flat colour.
		Text_.applyGradient = true;
		Text_.gradientTop = color;
		Text_.gradientBottom = color;
	}
	
	public override void UpdateAlignment(UIWidget.Pivot pivot)
	{
		Widget_.pivot = pivot;
	}
	
	public override void UpdatePosition(Vector3 pos)
	{
		gameObject.transform.localPosition = pos;
	}
	
	public override Vector3 GetPosition()
	{
		return gameObject.transform.localPosition;
	}
	
	/// <summary>
	/// Call this before sizes are read. Once text wraps at nMaxWidth, GetHeight grows with the
	/// number of lines.
	/// </summary>
	public void SetMaxWidth(int nMaxWidth)
	{
		Text_.overflowMethod = UILabel.Overflow.ResizeHeight;
		Widget_.width = nMaxWidth;
	}
	
	public void SetYSpace(int value)
	{
		Text_.spacingY = value;
	}
}
