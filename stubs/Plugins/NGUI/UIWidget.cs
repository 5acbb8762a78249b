// Stand-in for NGUI's widgets (UIRect, UIWidget, UILabel, UISprite, UITexture, UIAtlas), written
// from the game's calls. Widgets keep what the game sets and give it back; there is no drawing,
// and atlases are art, so they hold no sprites.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public class AnchorPoint
	{
		public Transform target;
		public int absolute;
	}

	public AnchorPoint leftAnchor = new AnchorPoint();
	public AnchorPoint rightAnchor = new AnchorPoint();
	public AnchorPoint bottomAnchor = new AnchorPoint();
	public AnchorPoint topAnchor = new AnchorPoint();

	public void SetAnchor(GameObject go, int left, int bottom, int right, int top)
	{
		Transform target = go != null ? go.transform : null;
		leftAnchor.target = rightAnchor.target = bottomAnchor.target = topAnchor.target = target;
		leftAnchor.absolute = left;
		bottomAnchor.absolute = bottom;
		rightAnchor.absolute = right;
		topAnchor.absolute = top;
	}

	// Nothing is drawn, so there is nothing to rebuild.
	public void Invalidate(bool includeChildren) { }
}

public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	Material mMaterial;

	public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
	public float alpha { get { return color.a; } set { Color c = color; c.a = value; color = c; } }
	public Pivot pivot { get; set; } = Pivot.Center;
	public int width { get; set; } = 100;
	public int height { get; set; } = 100;
	public int depth { get; set; }
	public Vector2 localSize { get { return new Vector2(width, height); } }
	public bool isVisible { get { return NGUITools.GetActive(this) && color.a > 0.001f; } }
	public Texture mainTexture { get; set; }
	public Material material { get { return mMaterial ?? (mMaterial = new Material()); } }

	// The size comes from the art, which is not there: the widget keeps the size it has.
	public void MakePixelPerfect() { }
}

public class UILabel : UIWidget
{
	public enum Overflow { ShrinkContent, ResizeFreely, ResizeHeight }

	public string text { get; set; } = "";
	public int fontSize { get; set; } = 16;
	public int spacingY { get; set; }
	public Overflow overflowMethod { get; set; }
	public bool applyGradient { get; set; }
	public Color gradientTop { get; set; } = new Color(1f, 1f, 1f);
	public Color gradientBottom { get; set; } = new Color(0.7f, 0.7f, 0.7f);
}

public class UIBasicSprite : UIWidget
{
	public float fillAmount { get; set; } = 1f;
}

public class UISprite : UIBasicSprite
{
	public UIAtlas atlas { get; set; }
	public string spriteName { get; set; } = "";
}

public class UITexture : UIBasicSprite
{
	public Rect uvRect { get; set; } = new Rect(0f, 0f, 1f, 1f);
}

public class UISpriteData
{
	public int width;
	public int height;
}

public class UIAtlas : MonoBehaviour
{
	// Atlases are art: none is present, so no sprite is found.
	public UISpriteData GetSprite(string name) { return null; }
}
