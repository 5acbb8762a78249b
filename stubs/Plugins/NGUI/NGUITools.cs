// Stand-in for NGUI's NGUITools and NGUIMath helpers, written from the game's calls (and the few
// helpers the other NGUI stand-ins share).
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
	// A copy of the prefab under the parent, at the parent's origin and layer.
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab);
		if (parent == null) return go;
		Transform t = go.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localScale = Vector3.one;
		go.layer = parent.layer;
		return go;
	}

	public static bool GetActive(Behaviour mb)
	{
		if (mb == null || !mb.enabled) return false;
		for (Transform t = mb.transform; t != null; t = t.parent) if (!t.gameObject.activeSelf) return false;
		return true;
	}

	// NGUI removes the object at the end of the frame, as Destroy does.
	public static void Destroy(Object obj)
	{
		if (obj != null) Object.Destroy(obj);
	}

	public static void SetLayer(GameObject go, int layer)
	{
		go.layer = layer;
		for (int i = 0; i < go.transform.childCount; ++i) SetLayer(go.transform.GetChild(i).gameObject, layer);
	}

	// The nearest T on the object or above it (looked up from the root, so that no blank one grows).
	internal static T FindInParents<T>(GameObject go) where T : Component
	{
		Transform root = go.transform;
		while (root.parent != null) root = root.parent;
		T[] all = root.GetComponentsInChildren<T>(true);
		for (Transform t = go.transform; t != null; t = t.parent)
			foreach (T found in all) if (found.transform == t) return found;
		return null;
	}

	internal static List<Transform> AllChildren(Transform parent)
	{
		List<Transform> children = new List<Transform>();
		for (int i = 0; i < parent.childCount; ++i) children.Add(parent.GetChild(i));
		return children;
	}

	internal static List<Transform> ActiveChildren(Transform parent)
	{
		return AllChildren(parent).FindAll(child => child.gameObject.activeSelf);
	}
}

public static class NGUIMath
{
	public static Vector2 GetPivotOffset(UIWidget.Pivot pivot)
	{
		float x = 0.5f, y = 0.5f;
		if (pivot == UIWidget.Pivot.TopLeft || pivot == UIWidget.Pivot.Left || pivot == UIWidget.Pivot.BottomLeft) x = 0f;
		else if (pivot == UIWidget.Pivot.TopRight || pivot == UIWidget.Pivot.Right || pivot == UIWidget.Pivot.BottomRight) x = 1f;
		if (pivot == UIWidget.Pivot.BottomLeft || pivot == UIWidget.Pivot.Bottom || pivot == UIWidget.Pivot.BottomRight) y = 0f;
		else if (pivot == UIWidget.Pivot.TopLeft || pivot == UIWidget.Pivot.Top || pivot == UIWidget.Pivot.TopRight) y = 1f;
		return new Vector2(x, y);
	}

	public static Bounds CalculateRelativeWidgetBounds(Transform trans)
	{
		return CalculateRelativeWidgetBounds(trans, false);
	}

	// The box round every widget under trans (with trans's own), in trans's local space.
	public static Bounds CalculateRelativeWidgetBounds(Transform trans, bool considerInactive)
	{
		Bounds bounds = new Bounds();
		bool any = false;
		Vector3 min = Vector3.zero, max = Vector3.zero;
		foreach (UIWidget w in trans.GetComponentsInChildren<UIWidget>(considerInactive))
		{
			if (!considerInactive && !w.enabled) continue;
			Vector2 offset = GetPivotOffset(w.pivot);
			float left = -offset.x * w.width, bottom = -offset.y * w.height;
			float[] xs = { left, left + w.width }, ys = { bottom, bottom + w.height };
			foreach (float x in xs)
			{
				foreach (float y in ys)
				{
					Vector3 p = trans.InverseTransformPoint(w.transform.TransformPoint(new Vector3(x, y, 0f)));
					min = any ? Vector3.Min(min, p) : p;
					max = any ? Vector3.Max(max, p) : p;
					any = true;
				}
			}
		}
		bounds.max = max;
		bounds.min = min;
		return bounds;
	}

	// The share of the way a spring of this strength covers in one frame of game time.
	internal static float SpringFactor(float strength)
	{
		return 1f - (float)System.Math.Exp(-strength * Time.deltaTime);
	}
}
