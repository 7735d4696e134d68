using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Settings and state shared by every scene: the screen ratios over the 800x480 reference, the saved
/// settings read back by Menu, the mission list and the running mission's step and score.
/// </summary>
public static class Config {

	public static bool DEBUG = false;
	public static bool isInitailzed = false;

	//ecran de reference
	public static float FictifWidth = 800;
	public static float FictifHeight = 480;
	public static float WidthRatio = 1;
	public static float HeightRatio = 1;
	public static float HeightRealRatio = 1;
	public static bool Tablette = false;
	public static bool MiniTablette = false;
	public static bool Mini = false;
	public static float screenDPI = 160;

	//options
	/// <summary>
	/// 0 tilt, 1 easy, 2 real.
	/// </summary>
	public static int Pad = 1;
	public static bool leftHand = false;
	public static bool LOW_FPS = false;
	public static bool forceLOWFPS = false;
	public static int constLowFps = 20;
	public static bool NOADS = false;
	public static bool showSecretMission = false;
	public static bool muteAll = false;
	public static bool muteMusic = false;
	public static float test = 0;

	//missions
	public static List<OneMission> AllMissions;
	public static OneMission currentMISSION;
	public static int nbMISSION = 1;
	public static bool showIntro = false;
	public static bool skipIntro = false;
	public static bool comeFromOpengl = false;

	/// <summary>
	/// 0 waiting, 1 flying, 2 ended, 3 paused, 4 intro, 5 controls shown and waiting for the first
	/// input.
	/// </summary>
	public static int Step = 0;
	public static int LastStep = 0;
	public static bool showGUI = false;
	public static int isCockpit = 0;

	//score
	public static float currentScore = 0;
	public static string winScore = string.Empty;
	public static int winNbStar = 0;
}
