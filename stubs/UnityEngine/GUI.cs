// Stand-in for the Unity engine: immediate-mode GUI. Each control drawn in an OnGUI pass is recorded
// for a host to print; a click and typed text, set by the host, are used by the next pass.
using System.Collections.Generic;

namespace UnityEngine {

	public record GUIControl(string kind, Rect rect, string text);

	public static class GUI {
		// What the last OnGUI pass drew.
		public static readonly List<GUIControl> controls = new List<GUIControl>();
		// A click at a point in GUI coordinates (y down) and typed text, for the next pass.
		public static Vector2? click;
		public static string typed;
		// The text field that takes typed text, by its place in the pass.
		internal static int focus = -1;

		public static GUISkin skin = new GUISkin();

		public static void Label(Rect position, string text, GUIStyle style) {
			controls.Add(new GUIControl("Label", position, text));
		}

		public static void Box(Rect position, string text, GUIStyle style) {
			controls.Add(new GUIControl("Box", position, text));
		}

		// A click on the field focuses it; typed text goes into the focused field.
		public static string TextField(Rect position, string text, GUIStyle style) {
			if (Clicked(position)) focus = controls.Count;
			if (focus == controls.Count && typed != null) {
				text += typed;
				typed = null;
			}
			controls.Add(new GUIControl("TextField", position, text));
			return text;
		}

		// A click on the toggle flips it.
		public static bool Toggle(Rect position, bool value, string text) {
			if (Clicked(position)) value = !value;
			controls.Add(new GUIControl("Toggle", position, value ? "on" : "off"));
			return value;
		}

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) {
			controls.Add(new GUIControl("ScrollView", position, null));
			return scrollPosition;
		}

		public static void EndScrollView() {
		}

		static bool Clicked(Rect position) {
			if (click == null || !position.Contains(click.Value)) return false;
			click = null;
			return true;
		}
	}

	public class GUISkin {
		public GUIStyle box = new GUIStyle();
		public GUIStyle textField = new GUIStyle();
	}

	public enum TextAnchor { UpperLeft, MiddleLeft }

	public class GUIStyleState {
		public Color textColor;
	}

	public class GUIStyle {
		public int fontSize;
		public bool wordWrap;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();

		public GUIStyle() {
		}

		public GUIStyle(GUIStyle other) {
			fontSize = other.fontSize;
			wordWrap = other.wordWrap;
			alignment = other.alignment;
			normal.textColor = other.normal.textColor;
		}
	}
}
