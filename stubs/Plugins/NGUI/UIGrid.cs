// Stand-in for NGUI's UIGrid, UITable and SpringPosition, written from the game's calls. A grid
// puts its active children in a row of cells; a table puts them in columns by their widgets' size;
// both do it on Reposition, on Start and on the frame after repositionNow, then call onReposition.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public delegate void OnReposition();

	public OnReposition onReposition;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
	bool mReposition;

	public bool repositionNow { set { mReposition = value; } }

	void Start() { Reposition(); }
	void Update() { if (mReposition) Reposition(); }

	public List<Transform> GetChildList() { return NGUITools.ActiveChildren(transform); }

	public void Reposition()
	{
		mReposition = false;
		List<Transform> children = GetChildList();
		Vector2 offset = NGUIMath.GetPivotOffset(pivot);
		float rowWidth = children.Count > 0 ? (children.Count - 1) * cellWidth : 0f;
		for (int i = 0; i < children.Count; ++i)
		{
			Vector3 pos = children[i].localPosition;
			children[i].localPosition = new Vector3(i * cellWidth - offset.x * rowWidth, 0f, pos.z);
		}
		if (onReposition != null) onReposition();
	}
}

public class UITable : MonoBehaviour
{
	public delegate void OnReposition();
	public enum Direction { Down, Up }
	public enum Sorting { None }

	public int columns;
	public Direction direction = Direction.Down;
	public Sorting sorting = Sorting.None;
	public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
	public UIWidget.Pivot cellAlignment = UIWidget.Pivot.TopLeft;
	public bool hideInactive = true;
	public Vector2 padding = new Vector2(0f, 0f);
	public OnReposition onReposition;

	protected UIPanel mPanel;
	protected bool mInitDone;
	protected bool mReposition;

	protected void Init()
	{
		mInitDone = true;
		mPanel = NGUITools.FindInParents<UIPanel>(gameObject);
	}

	void Start()
	{
		if (!mInitDone) Init();
		Reposition();
	}

	void Update() { if (mReposition) Reposition(); }

	public List<Transform> GetChildList()
	{
		return hideInactive ? NGUITools.ActiveChildren(transform) : NGUITools.AllChildren(transform);
	}

	// Each child goes to the next cell of its row, by the size of its widgets; rows run down (or up).
	public virtual void Reposition()
	{
		if (!mInitDone) Init();
		mReposition = false;
		float x = 0f, y = 0f, rowHeight = 0f;
		int column = 0;
		foreach (Transform child in GetChildList())
		{
			Bounds b = NGUIMath.CalculateRelativeWidgetBounds(child, !hideInactive);
			float top = direction == Direction.Down ? -y - padding.y - b.max.y : y + padding.y - b.min.y;
			child.localPosition = new Vector3(x + padding.x - b.min.x, top, child.localPosition.z);
			x += b.size.x + padding.x * 2f;
			rowHeight = System.Math.Max(rowHeight, b.size.y + padding.y * 2f);
			if (++column >= columns && columns > 0)
			{
				column = 0;
				x = 0f;
				y += rowHeight;
				rowHeight = 0f;
			}
		}
		if (onReposition != null) onReposition();
	}
}

// Springs its object to target over frames of game time, then switches itself off. A new spring
// rests where its object is.
public class SpringPosition : MonoBehaviour
{
	public Vector3 target;
	public float strength = 10f;

	void Awake() { target = transform.localPosition; }

	void Update()
	{
		Vector3 next = transform.localPosition + (target - transform.localPosition) * NGUIMath.SpringFactor(strength);
		if (Vector3.Distance(next, target) < 0.1f)
		{
			next = target;
			enabled = false;
		}
		transform.localPosition = next;
	}
}
