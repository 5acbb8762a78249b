/*
 * Layout wrapper for a sprite button with a child label named Text. It reports the sprite's widget
 * size and places itself by local position. SetBackground swaps the sprite used for display and
 * for the button's normal state.
 */
using UnityEngine;

public class sjButton : Layout {
	UIWidget Container_;
	UISprite Background_;
	UILabel Text_;
	UIButton Button_;
	
	void Awake () {
		Background_ = gameObject.GetComponent<UISprite>();
		Container_ = Background_.GetComponent<UIWidget>();
		Text_ = transform.FindChild("Text").GetComponent<UILabel>();
		Button_ = gameObject.GetComponent<UIButton>();
		Text_.text = string.Empty;
		// Giving the text a depth of 31, above the container's 30, keeps the label drawn over the
		// sprite.
		Container_.depth = 30;
		Text_.GetComponent<UIWidget>().depth = 31;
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
		gameObject.transform.localPosition = pos;
	}
	
	public override Vector3 GetPosition()
	{
		return gameObject.transform.localPosition;
	}
	
	public override void UpdateAlignment(UIWidget.Pivot pivot)
	{
		Container_.pivot = pivot;
	}
	
	public void SetText(string text)
	{
		Text_.text = text;
	}
	
	public void SetBackground(string background)
	{
		Background_.depth = 10;
		Background_.spriteName = background;
		Button_.normalSprite = background;
		// MakePixelPerfect resizes the sprite to match its image, so the collider centre is set
		// afterwards to half the new width. For example, a width of 200 gives x = 100.
		Background_.MakePixelPerfect();
		float x = (Container_.localSize.x) / 2;
		
		Background_.gameObject.GetComponent<BoxCollider>().center = new Vector3(x, 0, 0);
	}
}
