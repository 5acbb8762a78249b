// Stand-in glue between NGUI and the engine stand-in's terminal: what each widget shows for `show`
// (a label's text, an input's value, a sprite's name, a toggle's state, a bar's value) and how `type` reaches an
// input (its value is set, then submitted). Registered when the Plugins assembly loads.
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
