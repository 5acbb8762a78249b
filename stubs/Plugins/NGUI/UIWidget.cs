// Stand-in for NGUI's widgets (UIRect, UIWidget, UILabel, UISprite, UITexture, UIAtlas), written
// from the game's calls. Widgets keep what the game sets and give it back; there is no drawing,
// and atlases are art, so they hold no sprites.
using System.Text.RegularExpressions;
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

	// Sizes and places of the missing art that the game's rules read, not only its drawing: the
	// battle board (BattlePanel's ChessBoard) spans its 14 x 14 cells of 42 pixels, its cells and
	// the pieces are laid out from their bottom-left corners, and the board control's arrow buttons
	// sit on its four sides, so that a press on one starts a turn by drag.
	void Awake()
	{
		if (name == "ChessBoard") width = height = 14 * 42;
		if (name == "Block(Clone)" || name == "Board(Clone)") pivot = Pivot.BottomLeft;
		if (name == "BoardControl(Clone)")
			foreach (var side in new[] { ("Btn_Left", -1, 0), ("Btn_Top", 0, 1), ("Btn_Right", 1, 0), ("Btn_Bottom", 0, -1) })
				transform.Find(side.Item1).localPosition = new Vector3(side.Item2 * width / 2, side.Item3 * height / 2, 0);
	}

	// The size comes from the art, which is not there: the widget keeps the size it has, except a
	// sprite named with its pixel size (the board's cells and pieces, e.g. "green1_44x44").
	public void MakePixelPerfect()
	{
		Match size = this is UISprite ? Regex.Match(((UISprite)this).spriteName, @"_(\d+)x(\d+)$") : Match.Empty;
		if (!size.Success) return;
		width = int.Parse(size.Groups[1].Value);
		height = int.Parse(size.Groups[2].Value);
	}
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
