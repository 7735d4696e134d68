// Stand-in for the game engine's immediate-mode GUI (namespace UnityEngine). Each pass keeps what
// was drawn (labels, buttons, toggles, boxes, textures, with rects counted from the top left) so the
// host can print the screen. A button or toggle answers a mouse release inside its rect when the
// press began inside that same control (the same script, the same place in its drawing order) while
// it was on screen, drawn by the frame before. On Android the first touch is the GUI's mouse too.
// After Event.current.Use() no later control of that pass sees it.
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

	public enum EventType { MouseDown, MouseUp, Repaint, Layout }

	public class Event
	{
		internal bool used;
		/// <summary>The stand-in runs one GUI pass a frame: MouseDown or MouseUp on a frame the GUI's
		/// mouse was pressed or released, Repaint on any other.</summary>
		public EventType type = EventType.Repaint;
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
		static object owner;
		static int control;
		static KeyValuePair<object, int> hot;
		static bool pressed, released;
		static HashSet<KeyValuePair<object, int>> shown = new HashSet<KeyValuePair<object, int>>(), showing = new HashSet<KeyValuePair<object, int>>();
		static Vector2 pointer;
		/// <summary>What the last frame's GUI pass drew, in order.</summary>
		public static IList<Drawn> LastFrame { get { return drawn; } }

		/// <summary>Reads the GUI's mouse for the frame: the mouse, or on Android the first touch.</summary>
		internal static void BeginFrame()
		{
			drawn.Clear();
			Event.current = new Event();
			HashSet<KeyValuePair<object, int>> last = shown;
			shown = showing;
			showing = last;
			showing.Clear();
			if (released) hot = default(KeyValuePair<object, int>); // the last frame's release ended any press
			pressed = Input.mouseDown; released = Input.mouseUp;
			Vector2 p = Input.mousePosition;
			if (Application.platform == RuntimePlatform.Android && Input.touchCount > 0) {
				Touch t = Input.GetTouch(0);
				pressed = t.phase == TouchPhase.Began; released = t.phase == TouchPhase.Ended; p = t.position;
			}
			pointer = new Vector2(p.x, Screen.height - p.y);
			Event.current.type = pressed ? EventType.MouseDown : released ? EventType.MouseUp : EventType.Repaint;
		}
		internal static void BeginScript(MonoBehaviour b)
		{
			skin = defaultSkin; color = Color.white; enabled = true; angle = 0; script = b.GetType().Name;
			owner = b; control = 0;
		}

		static void Record(string kind, Rect r, string text, GUIStyle style)
		{
			drawn.Add(new Drawn { kind = kind, rect = r, text = text ?? string.Empty, style = style == null ? string.Empty : style.name, color = color, angle = angle, script = script });
		}
		static bool Clicked(Rect r)
		{
			int id = ++control;
			KeyValuePair<object, int> key = new KeyValuePair<object, int>(owner, id);
			showing.Add(key);
			if (!enabled || Event.current.used) return false;
			if (pressed && shown.Contains(key) && r.Contains(pointer)) { hot = key; Event.current.Use(); }
			if (!released || !hot.Equals(key)) return false;
			hot = default(KeyValuePair<object, int>);
			if (!r.Contains(pointer)) return false;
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
