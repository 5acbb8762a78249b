// Stand-in for NGUI's touch handling (UIEventListener, UIButton, UIToggle, UIInput, UIProgressBar,
// UISlider, UIDragDropItem, UICamera), written from the game's calls. Touches arrive as the
// OnClick / OnPress / OnDrag messages the engine stand-in sends to the touched object (which, as
// NGUI's ray does, skips an object whose collider is off).
using System.Collections.Generic;
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);

	public VoidDelegate onClick;
	public BoolDelegate onPress;

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		return listener != null ? listener : go.AddComponent<UIEventListener>();
	}

	void OnClick() { if (onClick != null) onClick(gameObject); }
	void OnPress(bool pressed) { if (onPress != null) onPress(gameObject, pressed); }
}

public class UIButton : MonoBehaviour
{
	bool mEnabled = true;
	string mNormalSprite;

	// A disabled button takes no touches: its collider is switched off, as in NGUI.
	public bool isEnabled
	{
		get { return mEnabled; }
		set
		{
			mEnabled = value;
			Collider box = GetComponent<Collider>();
			(box != null ? box : gameObject.AddComponent<BoxCollider>()).enabled = value;
		}
	}

	// The sprite shown while the button rests: the button's own sprite takes the name.
	public string normalSprite
	{
		get { return mNormalSprite; }
		set
		{
			mNormalSprite = value;
			UISprite sprite = GetComponent<UISprite>();
			if (sprite != null) sprite.spriteName = value;
		}
	}
}

public class UIToggle : MonoBehaviour
{
	public bool value { get; set; }

	void OnClick() { value = !value; }
}

public class UIInput : MonoBehaviour
{
	public List<EventDelegate> onSubmit = new List<EventDelegate>();
	string mValue = "";

	// As in NGUI, the input's label (its child "Label", where the prefabs keep it) shows the value.
	public string value
	{
		get { return mValue; }
		set
		{
			mValue = value;
			for (int i = 0; i < transform.childCount; i++)
			{
				UILabel label = transform.GetChild(i).name == "Label" ? transform.GetChild(i).GetComponent<UILabel>() : null;
				if (label != null) label.text = value;
			}
		}
	}

	// What the Enter key does: tells the onSubmit delegates.
	public void Submit() { EventDelegate.Execute(onSubmit); }
}

public class UIProgressBar : MonoBehaviour
{
	float mValue = 1f;

	public float value { get { return mValue; } set { mValue = System.Math.Clamp(value, 0f, 1f); } }
	// The bar is drawn by the widget on its own object and the one on its "Foreground" child.
	public UIWidget backgroundWidget { get { return GetComponent<UIWidget>(); } }
	public UIWidget foregroundWidget
	{
		get
		{
			Transform child = transform.Find("Foreground");
			return child != null ? child.GetComponent<UIWidget>() : null;
		}
	}
}

public class UISlider : UIProgressBar
{
	// A drag along the bar moves the value by the dragged share of the bar's width, as the thumb
	// follows the touch in NGUI.
	void OnDrag(Vector2 delta) { value += delta.x / backgroundWidget.width; }
}

// Moves its object with each drag while it is enabled, so that it follows the pointer on screen.
public class UIDragDropItem : MonoBehaviour
{
	void OnDrag(Vector2 delta)
	{
		if (!enabled) return;
		Vector3 move = delta;
		Camera cam = UICamera.currentCamera;
		Transform parent = transform.parent;
		if (cam != null && parent != null)
		{
			Vector3 pointer = cam.ScreenToWorldPoint(Input.mousePosition);
			move = parent.InverseTransformPoint(pointer) - parent.InverseTransformPoint(cam.ScreenToWorldPoint(Input.mousePosition - move));
		}
		transform.localPosition = transform.localPosition + new Vector3(move.x, move.y, 0f);
	}
}

// The camera that sees the UI: the first UICamera to wake is the one touches go through. The root
// of its UI is scaled as NGUI's UIRoot (art of the scenes and prefabs) scales it, so that one UI
// unit is one screen pixel.
public class UICamera : MonoBehaviour
{
	public static Camera currentCamera;

	void Awake() { if (currentCamera == null) currentCamera = GetComponent<Camera>(); }

	void Start() { transform.root.localScale = Vector3.one * (2f / Screen.height); }
}
