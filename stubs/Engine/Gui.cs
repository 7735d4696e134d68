// Stand-in for the game engine's immediate-mode GUI (namespace UnityEngine). Each pass keeps what
// was drawn (labels, buttons, toggles, boxes, textures, with rects counted from the top left) so the
// host can print the screen. A button or toggle answers a mouse release inside its rect; after
// Event.current.Use() no later control of that pass sees it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, MiddleLeft, MiddleCenter, MiddleRight }

	public class RectOffset
	{
		public int left, right, top, bottom;
	}

	public class GUIStyleState
	{
		public Color textColor = Color.white;
	}

	public class GUIStyle
	{
		public string name = string.Empty;
		public int fontSize = 14;
		public TextAnchor alignment = TextAnchor.MiddleCenter;
		public GUIStyleState normal = new GUIStyleState();
		public RectOffset padding = new RectOffset();
		public RectOffset overflow = new RectOffset();
		public GUIStyle() { }
		public GUIStyle(string name) { this.name = name; }
		/// <summary>Half the font size a character, 1.2 lines high, plus the padding.</summary>
		public Vector2 CalcSize(GUIContent content)
		{
			return new Vector2(content.text.Length * fontSize * 0.5f + padding.left + padding.right, fontSize * 1.2f + padding.top + padding.bottom);
		}
		public static implicit operator GUIStyle(string name) { return GUI.skin.GetStyle(name); }
	}

	public class GUIContent
	{
		public string text;
		public GUIContent(string text) { this.text = text ?? string.Empty; }
	}

	public class GUISkin : Object
	{
		readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();
		public GUISkin() { }
		public GUISkin(string name, IEnumerable<string> styleNames)
		{
			this.name = name;
			foreach (string s in styleNames) if (s.Trim().Length > 0) styles[s.Trim()] = new GUIStyle(s.Trim());
		}
		public GUIStyle GetStyle(string styleName)
		{
			GUIStyle s;
			if (styles.TryGetValue(styleName, out s)) return s;
			Debug.LogError("Unable to find style '" + styleName + "' in skin '" + name + "'");
			s = new GUIStyle(styleName);
			styles[styleName] = s;
			return s;
		}
	}

	public class Event
	{
		internal bool used;
		public static Event current = new Event();
		public void Use() { used = true; }
	}

	/// <summary>One thing a GUI pass drew.</summary>
	public class Drawn
	{
		public string kind, text, style, script;
		public Rect rect;
		public Color color;
		public float angle;
		public override string ToString()
		{
			string what = kind == "texture" ? (text.Length > 0 ? text : "blank") : "\"" + text + "\"";
			return kind + " " + what + (style.Length > 0 ? " [" + style + "]" : "") + " " + rect
				+ (color.a < 1 ? " alpha " + color.a.ToString("F2") : "") + (angle != 0 ? " angle " + angle.ToString("F0") : "") + " (" + script + ")";
		}
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivot) { GUI.angle += angle; }
	}

	public static class GUI
	{
		static readonly GUISkin defaultSkin = new GUISkin("default", new string[] { "label", "button", "box", "toggle" });
		public static GUISkin skin = defaultSkin;
		public static Color color = Color.white;
		public static int depth;
		public static bool enabled = true;
		internal static float angle;
		internal static string script = string.Empty;
		internal static readonly List<Drawn> drawn = new List<Drawn>();
		/// <summary>What the last frame's GUI pass drew, in order.</summary>
		public static IList<Drawn> LastFrame { get { return drawn; } }

		internal static void BeginFrame() { drawn.Clear(); Event.current = new Event(); }
		internal static void BeginScript(string name)
		{
			skin = defaultSkin; color = Color.white; enabled = true; angle = 0; script = name;
		}

		static void Record(string kind, Rect r, string text, GUIStyle style)
		{
			drawn.Add(new Drawn { kind = kind, rect = r, text = text ?? string.Empty, style = style == null ? string.Empty : style.name, color = color, angle = angle, script = script });
		}
		static bool Clicked(Rect r)
		{
			if (!enabled || Event.current.used || !Input.mouseUp) return false;
			Vector2 p = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			if (!r.Contains(p)) return false;
			Event.current.Use();
			return true;
		}

		public static void Label(Rect r, string text) { Label(r, text, skin.GetStyle("label")); }
		public static void Label(Rect r, string text, GUIStyle style) { Record("label", r, text, style); }
		public static void Box(Rect r, string text) { Record("box", r, text, skin.GetStyle("box")); }
		public static void DrawTexture(Rect r, Texture t) { Record("texture", r, t == null ? string.Empty : t.name, null); }
		public static bool Button(Rect r, string text) { return Button(r, text, skin.GetStyle("button")); }
		public static bool Button(Rect r, string text, GUIStyle style) { Record("button", r, text, style); return Clicked(r); }
		public static bool Toggle(Rect r, bool value, string text, GUIStyle style)
		{
			Record(value ? "toggle(on)" : "toggle(off)", r, text, style);
			return Clicked(r) ? !value : value;
		}
	}
}
