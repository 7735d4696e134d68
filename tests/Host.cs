using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the program afresh, as the host does, and drives it with the host's commands.</summary>
public static class Host
{
	static bool registered;
	static readonly Dictionary<System.Reflection.FieldInfo, object> initial = new Dictionary<System.Reflection.FieldInfo, object>();

	static Host()
	{
		foreach (var f in typeof(Config).GetFields()) initial[f] = f.GetValue(null);
	}

	/// <summary>A fresh run: no scene, no saved settings, Config as the program starts it.</summary>
	public static void Reset(bool keepPrefs = false)
	{
		var prefs = new List<KeyValuePair<string, int>>(PlayerPrefs.All());
		Engine.Reset();
		if (keepPrefs) foreach (var p in prefs) PlayerPrefs.SetInt(p.Key, p.Value);
		foreach (var f in initial) f.Key.SetValue(null, f.Value);
		GoogleIAB.ClearForTest();
		AndroidJavaObject.Calls.Clear();
		if (!registered) { Scenes.RegisterAll(); registered = true; }
	}

	public static void Start(bool android = false, bool keepPrefs = false)
	{
		Reset(keepPrefs);
		if (android) Engine.platform = RuntimePlatform.Android;
		Engine.Load("menu");
		Engine.Frame();
	}

	/// <summary>Runs the commands, one a line; answers what they printed.</summary>
	public static string Do(string commands)
	{
		string output = "";
		foreach (string line in commands.Split('\n'))
			if (line.Trim().Length > 0) output += Program.Command(line.Trim());
		return output;
	}

	public static string Screen() { return Program.ScreenText(); }

	public static T Find<T>(string name) where T : class { return GameObject.Find(name).GetComponent<T>(); }

	/// <summary>From the menu into a mission, its intro skipped and the controls shown.</summary>
	public static void Fly(string line1)
	{
		Do("tap " + line1 + "\ntap Go !\nrun 0.2\nkey Escape\nrun 2.2");
	}
}
