// Stand-in for NGUI's UIPanel, UIScrollView and SpringPanel, written from the game's calls. A panel
// keeps its depth and clipping; a scroll view puts its panel back where it started; SpringPanel
// slides a panel to a place over frames of game time, moving its clipping with it.
using UnityEngine;

public class UIPanel : UIRect
{
	public delegate void OnClippingMoved(UIPanel panel);

	public OnClippingMoved onClipMove;
	public int depth { get; set; }
	public Vector2 clipOffset { get; set; }
	// Centre and size of the clipped area; an unclipped panel covers the 640x1136 screen.
	public Vector4 baseClipRegion { get; set; } = new Vector4(0f, 0f, 640f, 1136f);
	public float height { get { return baseClipRegion.w; } }

	public Vector2 GetViewSize() { return new Vector2(baseClipRegion.z, baseClipRegion.w); }

	public void SetRect(float x, float y, float width, float height)
	{
		baseClipRegion = new Vector4(x, y, width, height);
	}
}

public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical }

	public Movement movement = Movement.Horizontal;
	public UIWidget.Pivot contentPivot = UIWidget.Pivot.TopLeft;
	public float momentumAmount = 35f;

	bool mStartKept;
	Vector3 mStartPosition;
	Vector2 mStartClipOffset;

	void Awake() { KeepStart(); }

	void KeepStart()
	{
		if (mStartKept) return;
		mStartKept = true;
		mStartPosition = transform.localPosition;
		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null) mStartClipOffset = panel.clipOffset;
	}

	// Puts the content back at its starting place, undoing any scrolling.
	public void ResetPosition()
	{
		KeepStart();
		UIPanel panel = GetComponent<UIPanel>();
		if (transform.localPosition == mStartPosition && (panel == null || (Vector3)panel.clipOffset == mStartClipOffset)) return;
		transform.localPosition = mStartPosition;
		if (panel == null) return;
		panel.clipOffset = mStartClipOffset;
		if (panel.onClipMove != null) panel.onClipMove(panel);
	}
}

public class SpringPanel : MonoBehaviour
{
	public Vector3 target;
	public float strength = 10f;

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel spring = go.GetComponent<SpringPanel>();
		if (spring == null) spring = go.AddComponent<SpringPanel>();
		spring.target = pos;
		spring.strength = strength;
		spring.enabled = true;
		return spring;
	}

	void Update()
	{
		Vector3 before = transform.localPosition;
		Vector3 after = before + (target - before) * NGUIMath.SpringFactor(strength);
		if (Vector3.Distance(after, target) < 0.1f)
		{
			after = target;
			enabled = false;
		}
		transform.localPosition = after;
		UIPanel panel = GetComponent<UIPanel>();
		if (panel == null) return;
		Vector3 moved = after - before;
		panel.clipOffset = new Vector2(panel.clipOffset.x - moved.x, panel.clipOffset.y - moved.y);
		if (panel.onClipMove != null) panel.onClipMove(panel);
	}
}
