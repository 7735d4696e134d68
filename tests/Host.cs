using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the program afresh, as the host does, and drives it with the host's commands.</summary>
public static class Host
{
	static bool registered;

	/// <summary>A fresh run on a new device: no saved settings, no purchase, 60 frames a second;
	/// then the program starts as the host's restart starts it.</summary>
	public static void Start(bool android = false)
	{
		if (!registered) { Scenes.RegisterAll(); registered = true; }
		Engine.Reset();
		Engine.FrameTime = 1f / 60;
		GoogleIAB.ClearForTest();
		AndroidJavaObject.Calls.Clear();
		if (android) Engine.platform = RuntimePlatform.Android;
		Program.Restart();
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

	/// <summary>In the menu, steps "Controls" to the pad mode (0 tilt, 1 easy, 2 real) and ticks or
	/// unticks "Left-Handed Mode" in its dialog, as a player does.</summary>
	public static void Controls(int pad, bool leftHand = false)
	{
		bool toggle = leftHand != Config.leftHand;
		int presses = (pad + 3 - Config.Pad) % 3;
		if (toggle && presses == 0) presses = 3;
		for (int i = 1; i <= presses; i++)
			Do("tap MenuControls" + (toggle && i == presses ? "\ntap Left-Handed Mode" : "") + "\ntap OK");
	}

	/// <summary>Opens every mission, as saved stars would.</summary>
	public static void OpenAll()
	{
		foreach (OneMission m in Config.AllMissions) PlayerPrefs.SetInt("mission_" + m.Id, 1);
	}

	/// <summary>Flies the copter as a player would, with the climb, strafe and forward axes, until
	/// it is within tolerance of the point; then lets go of the controls.</summary>
	public static bool FlyTo(Vector3 target, float tolerance = 0.4f, float seconds = 30)
	{
		Transform apache = GameObject.Find("Apache").transform;
		bool reached = false;
		for (int i = 0; i < seconds * 60 && Config.Step != 2; i++) {
			if (Vector3.Distance(target, apache.position) < tolerance) { reached = true; break; }
			Steer(target);
			Engine.Frame();
		}
		Do("axis Vertical2 0\naxis Horizontal 0\naxis Vertical 0\nrun 0.5");
		return reached;
	}

	/// <summary>Sets the axes a player would hold to fly toward the point.</summary>
	public static void Steer(Vector3 target)
	{
		Transform apache = GameObject.Find("Apache").transform;
		Vector3 d = Quaternion.Inverse(apache.rotation) * (target - apache.position);
		Engine.SetAxis("Vertical2", Mathf.Clamp(d.z / 4, -1, 1));
		Engine.SetAxis("Horizontal", Mathf.Clamp(d.x / 3, -1, 1));
		Engine.SetAxis("Vertical", Mathf.Clamp(d.y / 1.5f, -1, 1));
	}

	/// <summary>Lands on the pad, flying over it first.</summary>
	public static void Land()
	{
		FlyTo(new Vector3(0, 3, 20));
		Do("axis Vertical -1\nrun 3\naxis Vertical 0\nrun 3");
	}
}
