/*
 * Layout wrapper for an arrow widget. It reports its UIWidget size and sits 5 units higher than
 * the position it is given.
 */
using UnityEngine;

public class sjArrow : Layout {
	UIWidget Container_;
	// Use this for initialization
	void Awake () {
		Container_ = gameObject.GetComponent<UIWidget>();
		Container_.pivot = UIWidget.Pivot.TopLeft;
	}
	
	public override int GetWidth()
	{
		return Container_.width;
	}
	
	public override int GetHeight()
	{
		return Container_.height;
	}
	
	public override void UpdatePosition(Vector3 pos)
	{
		// The shift is applied on every call, so GetPosition returns the shifted value.
		pos.y = pos.y + 5;
		gameObject.transform.localPosition = pos;
	}
	
	public override Vector3 GetPosition()
	{
		return gameObject.transform.localPosition;
	}
}
