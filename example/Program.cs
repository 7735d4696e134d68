// The host: does the engine's part and no more. It registers the scene builders, loads "menu", then
// runs one typed command a line from standard input, or from the file named as its argument.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Program
{
	/// <summary>Every field of Config as the program starts it, read before anything runs.</summary>
	static readonly Dictionary<FieldInfo, object> initial = new Dictionary<FieldInfo, object>();

	static Program()
	{
		foreach (FieldInfo f in typeof(Config).GetFields()) initial[f] = f.GetValue(null);
	}

	public static int Main(string[] args)
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		Engine.OnLog = delegate (string line) { Console.WriteLine(line); };
		Engine.OnLoaded = delegate (string scene) { Console.WriteLine("loaded: " + scene); };
		Engine.OnUrl = delegate (string url) { Console.WriteLine("url: " + url); };
		Scenes.RegisterAll();
		Restart();
		string line;
		while ((line = input.ReadLine()) != null) {
			int hash = line.IndexOf('#');
			if (hash >= 0) line = line.Substring(0, hash);
			line = line.Trim();
			if (line.Length == 0) continue;
			try { Console.Write(Command(line)); }
			catch (Exception e) { Console.WriteLine("error: " + e.Message); }
		}
		return 0;
	}

	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>Runs one command of the host's table; answers what it prints.</summary>
	public static string Command(string line)
	{
		string[] w = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		string rest = line.Substring(w[0].Length).Trim();
		switch (w[0]) {
			case "run": Engine.Run(F(w[1])); return "";
			case "axis": Engine.SetAxis(w[1], F(w[2])); return "";
			case "button": Engine.PressButton(w[1]); Engine.Frame(); return "";
			case "key": Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true)); Engine.Frame(); return "";
			case "mouse":
				if (w[1] == "down") Engine.MouseDown(F(w[2]), F(w[3]));
				else if (w[1] == "up") Engine.MouseUp(F(w[2]), F(w[3]));
				else Engine.MouseMove(F(w[2]), F(w[3]));
				Engine.Frame();
				return "";
			case "click": Click(F(w[1]), F(w[2])); return "";
			case "tap":
				Vector2 p;
				if (!Find(rest, out p)) return "nothing drawn as '" + rest + "'\n";
				Click(p.x, p.y);
				return "";
			case "touch":
				Engine.AddTouch(int.Parse(w[1]), (TouchPhase)Enum.Parse(typeof(TouchPhase), w[2], true), F(w[3]), F(w[4]));
				return "";
			case "tilt": Engine.Tilt(new Vector3(F(w[1]), F(w[2]), F(w[3]))); return "";
			case "platform":
				Engine.platform = w[1] == "android" ? RuntimePlatform.Android : RuntimePlatform.WindowsPlayer;
				return "";
			case "fps": Engine.FrameTime = 1 / F(w[1]); return "";
			case "restart": Restart(); return "";
			case "screen": return ScreenText();
			case "state": return State();
			case "prefs":
				string s = "";
				foreach (KeyValuePair<string, int> kv in PlayerPrefs.All()) s += kv.Key + ": " + kv.Value + "\n";
				return s;
			default: return "unknown command: " + w[0] + "\n";
		}
	}

	/// <summary>Starts the program again in place, as a new run: no scene, time or input, every
	/// field of Config as at start, the saved settings, platform and frame rate kept; then "menu".</summary>
	public static void Restart()
	{
		List<KeyValuePair<string, int>> prefs = new List<KeyValuePair<string, int>>(PlayerPrefs.All());
		RuntimePlatform platform = Engine.platform;
		Engine.Reset();
		foreach (KeyValuePair<string, int> p in prefs) PlayerPrefs.SetInt(p.Key, p.Value);
		Engine.platform = platform;
		foreach (KeyValuePair<FieldInfo, object> f in initial) f.Key.SetValue(null, f.Value);
		Engine.Load("menu");
		Engine.Frame();
	}

	static void Click(float x, float y)
	{
		Engine.MouseDown(x, y);
		Engine.Frame();
		Engine.MouseUp(x, y);
		Engine.Frame();
		Engine.Frame();
	}

	static string Norm(string s) { return Regex.Replace(s, "\\s+", " ").Trim().ToLowerInvariant(); }

	/// <summary>The middle, in screen pixels from the bottom left, of what the last frame drew with
	/// that text (for an empty text, that style), or of the GUITexture or GUIText of that name.</summary>
	public static bool Find(string text, out Vector2 p)
	{
		foreach (Drawn d in GUI.LastFrame)
			if ((d.kind == "button" || d.kind.StartsWith("toggle") || d.kind == "label") && (Norm(d.text) == Norm(text) || (d.text.Length == 0 && d.style == text))) {
				p = new Vector2(d.rect.x + d.rect.width / 2, Screen.height - (d.rect.y + d.rect.height / 2));
				return true;
			}
		GameObject go = GameObject.Find(text);
		if (go != null) {
			Rect r = new Rect();
			if (go.GetComponent<GUIText>() != null) r = go.GetComponent<GUIText>().ScreenRect();
			else if (go.GetComponent<GUITexture>() != null) r = go.GetComponent<GUITexture>().ScreenRect();
			else { p = Vector2.zero; return false; }
			p = new Vector2(r.x + r.width / 2, r.y + r.height / 2);
			return true;
		}
		p = Vector2.zero;
		return false;
	}

	public static string ScreenText()
	{
		string s = "";
		foreach (Drawn d in GUI.LastFrame) s += d + "\n";
		foreach (GameObject go in Engine.Objects()) {
			if (!go.activeInHierarchy) continue;
			GUITexture t = go.GetComponent<GUITexture>();
			if (t != null && t.enabled) s += "guitexture " + go.name + " " + t.ScreenRect() + " (" + (t.texture == null ? "none" : t.texture.name) + ")\n";
			GUIText g = go.GetComponent<GUIText>();
			if (g != null && g.enabled) s += "guitext " + go.name + " \"" + g.text + "\" " + g.ScreenRect() + "\n";
		}
		return s;
	}

	public static string State()
	{
		GameObject apache = GameObject.Find("Apache");
		GameObject pad = GameObject.Find("PadFin");
		OneMission m = Config.currentMISSION;
		return "level: " + Application.loadedLevelName + "\n"
			+ "step: " + Config.Step + "\n"
			+ "mission: " + (m == null ? "none" : m.Id.ToString()) + "\n"
			+ "type: " + (m == null ? "none" : m.Type.ToString()) + "\n"
			+ "winScore: " + Config.winScore + "\n"
			+ "currentScore: " + Config.currentScore + "\n"
			+ "winNbStar: " + Config.winNbStar + "\n"
			+ "view: " + Config.isCockpit + "\n"
			+ "apache: " + (apache == null ? "none" : apache.transform.position.ToString()) + "\n"
			+ "yaw: " + (apache == null ? "none" : apache.transform.eulerAngles.y.ToString("F1")) + "\n"
			+ "camera: " + (Camera.main == null ? "none" : Camera.main.transform.position.ToString()) + "\n"
			+ "pad: " + (pad == null ? "none" : pad.transform.position.ToString()) + "\n";
	}
}
