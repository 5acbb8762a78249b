// Stand-in glue between NGUI and the engine stand-in's terminal: what each widget shows for `show`
// (a label's text, an input's value, a sprite's name, a toggle's state, a bar's value), how `type` reaches an
// input (its value is set, then submitted) and where a touch on a widget lands. Registered when the
// Plugins assembly loads.
using System.Runtime.CompilerServices;
using UnityEngine;

static class NGUITerminal
{
#pragma warning disable CA2255 // a library module initializer is meant here: it hooks NGUI into the terminal
	[ModuleInitializer]
#pragma warning restore CA2255
	internal static void Register()
	{
		PlayerLoop.Describers.Add(Describe);
		PlayerLoop.TypeHandler = Type;
		PlayerLoop.TouchPoint = Centre;
	}

	// A touch on a widget lands in its middle, where NGUI's collider of the widget is.
	static Vector3? Centre(Component component)
	{
		if (!(component is UIWidget widget)) return null;
		Vector2 offset = NGUIMath.GetPivotOffset(widget.pivot);
		return widget.transform.TransformPoint(new Vector3((0.5f - offset.x) * widget.width, (0.5f - offset.y) * widget.height, 0f));
	}

	static string Describe(Component component)
	{
		if (component is Behaviour behaviour && !behaviour.enabled) return null;
		if (component is UILabel label) return !string.IsNullOrEmpty(label.text) ? "\"" + label.text + "\"" : null;
		if (component is UIInput input) return "input \"" + input.value + "\"";
		if (component is UISprite sprite) return !string.IsNullOrEmpty(sprite.spriteName) ? "sprite " + sprite.spriteName : null;
		if (component is UIToggle toggle) return toggle.value ? "toggle on" : "toggle off";
		if (component is UIProgressBar bar) return "bar " + bar.value.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture);
		return null;
	}

	static bool Type(GameObject go, string text)
	{
		UIInput input = go.GetComponent<UIInput>();
		if (input == null) return false;
		input.value = text;
		input.Submit();
		return true;
	}
}
