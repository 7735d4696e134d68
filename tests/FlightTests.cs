/*
 * Drives whole flights through Host.Do scripts of taps, axes and timed runs, then checks
 * Config.Step, the copter's transform and what was drawn. As these tests observe it, the step is 4
 * during the intro, 0 once the intro is skipped, 5 when ready, 1 once flying and 2 when the
 * mission has ended. Every test begins with Host.Start, so no state from an earlier test carries
 * over.
 */
using UnityEngine;
using Xunit;

public class FlightTests
{
	/// <summary>
	/// Looked up anew on every use, so it follows the copter after a Host.Start or a scene load.
	/// </summary>
	static Transform Apache { get { return GameObject.Find("Apache").transform; } }
	/// <summary>
	/// Signed turn from one heading to another, from -180 up to 180; from 0 to 350 gives
	/// Repeat(530, 360) - 180 = -10.
	/// </summary>
	static float Turned(float from, float to) { return Mathf.Repeat(to - from + 180, 360) - 180; }

	[Fact]
	public void IntroFliesTheWaypointsWithTheMissionCaptionsAndEachSkipShowsTheControls()
	{
		Host.Start();
		Host.Do("tap FreeFlight\ntap Go !");
		Assert.Equal(4, Config.Step);
		string captions = "";
		// The 700-frame cap ends the loop even if the intro never leaves step 4; each distinct
		// text from the Write script is kept once, in order of first appearance.
		for (int i = 0; i < 700 && Config.Step == 4; i++) {
			Engine.Frame();
			foreach (Drawn d in GUI.LastFrame) if (d.script == "Write" && !captions.Contains(d.text)) captions += d.text + "|";
		}
		Assert.Equal("Free  Flight|Discover  the  House|and  Find  the  red  Pad !|", captions);
		Assert.False(GameObject.Find("LeftPad") != null);
		// Left alone, the intro ends by itself: 2.1 more seconds bring step 5, the GUI and the
		// CenterPad object.
		Host.Do("run 2.1");
		Assert.Equal(5, Config.Step);
		Assert.True(Config.showGUI);
		Assert.NotNull(GameObject.Find("CenterPad"));

		// A click in the first half second does not skip; one after it does.
		Host.Start();
		Host.Do("tap FreeFlight\ntap Go !\nclick 400 240");
		Assert.Equal(4, Config.Step);
		Host.Do("run 0.5\nclick 400 240");
		Assert.Equal(0, Config.Step);
		Host.Start();
		Host.Do("tap FreeFlight\ntap Go !\nrun 0.5\ntouch 1 Began 400 240\nrun 0.017");
		Assert.Equal(0, Config.Step);

		// On Android a finger presses the menu's buttons.
		Host.Start(android: true);
		// The two touches press the FreeFlight label and then Go; each press needs a Began and an
		// Ended a frame apart.
		Host.Do("touch 0 Began 70 325\nrun 0.017\ntouch 0 Ended 70 325\nrun 0.017\ntouch 0 Began 400 135\nrun 0.017\ntouch 0 Ended 400 135\nrun 0.017");
		Assert.Equal("FreeFlight", Application.loadedLevelName);
		// The Back button skips the intro, as a late click does.
		Host.Do("run 1\nbutton Back");
		Assert.Equal(0, Config.Step);
	}

	[Fact]
	public void MissionWithoutIntroWaypointsStartsAtOnce()
	{
		Host.Start();
		Host.Find<Menu>("Camera").launchMission(0);
		Engine.Frame();
		GameObject.Find("IntroCam").SetActive(false);
		Host.Do("run 0.1");
		Assert.Equal(0, Config.Step);
		Host.Do("run 2");
		Assert.Equal(5, Config.Step);
	}

	[Fact]
	public void KeysClimbTurnStrafeAndFlyForwardInTheCopterHeading()
	{
		Host.Start();
		Host.Fly("FreeFlight");
		// The climb takes the copter from step 5 into flight; one second of full Vertical ends
		// near a height of 7.
		Host.Do("run 3\naxis Vertical 1\nrun 1\naxis Vertical 0\nrun 0.5");
		Assert.Equal(1, Config.Step);
		Assert.InRange(Apache.position.y, 6.5f, 7.5f);
		Host.Do("axis Horizontal2 1\nrun 1\naxis Horizontal2 0\nrun 0.5");
		float yaw = Apache.eulerAngles.y;
		Assert.InRange(yaw, 40f, 60f);
		Vector3 p = Apache.position;
		Host.Do("axis Vertical2 1\nrun 1\naxis Vertical2 0\nrun 0.5");
		// Distances are measured along the copter's own forward and right axes, so they hold
		// whatever heading the yaw left.
		Assert.InRange(Vector3.Dot(Apache.position - p, Apache.forward), 9.5f, 10.5f);
		p = Apache.position;
		Host.Do("axis Horizontal 1\nrun 1\naxis Horizontal 0\nrun 0.5");
		Assert.InRange(Vector3.Dot(Apache.position - p, Apache.right), 5.5f, 6.5f);
		Assert.Equal(yaw, Apache.eulerAngles.y, 1);
		// In pad mode 2 the two sideways axes swap.
		Host.Do("key Escape\nrun 0.5\ntap MenuBT\nrun 0.1");
		Host.Controls(2);
		Host.Fly("FreeFlight");
		Host.Do("axis Horizontal 1\nrun 1\naxis Horizontal 0\nrun 0.5");
		Assert.InRange(Apache.eulerAngles.y, 40f, 60f);
	}

	[Fact]
	public void UturnKeyAndQuickSwipeTurnHalfRoundAndDraggingTurnsTheViewThatEasesBack()
	{
		Host.Start();
		Host.Fly("FreeFlight");
		Host.Do("run 3\nbutton Uturn\nrun 1.5");
		Assert.Equal(180f, Apache.eulerAngles.y, 1);
		// A 120-pixel swipe in 0.05 s counts as quick and turns a half round, back to heading 0;
		// Turned lets 0 and 360 compare equal.
		Host.Do("mouse down 300 264\nrun 0.05\nmouse up 420 264\nrun 1.5");
		Assert.Equal(0f, Turned(0, Apache.eulerAngles.y), 1);
		Host.Do("mouse down 300 264\nrun 0.05\nmouse up 200 264\nrun 1.5");
		Assert.Equal(180f, Apache.eulerAngles.y, 1);

		CameraMove view = Host.Find<CameraMove>("Main Camera");
		// A slow 40-pixel drag turns the view, not the copter: 11.25 degrees, so 0.28125 degrees
		// per pixel.
		Host.Do("mouse down 372 264\nmouse move 412 264\nrun 0.5");
		Assert.Equal(11.25f, view.rotateView.y, 2);
		Host.Do("mouse up 412 264\nrun 3");
		Assert.Equal(Vector3.zero, view.rotateView);
	}

	[Fact]
	public void LandingOnTheLitPadWinsSavesTheStarsOnlyUpwardAndShowsTheResultBox()
	{
		Host.Start();
		PlayerPrefs.SetInt("lowfps", 1);
		Host.Fly("FreeFlight");
		Assert.Equal(5, Config.Step);
		// Climb 0.6 s, fly forward 2 s, drift 1.5 s, then descend onto the pad; the lowfps pref
		// set above is rewritten as 0 when the result is saved.
		Host.Do("axis Vertical 1\nrun 0.6\naxis Vertical 0\naxis Vertical2 1\nrun 2\naxis Vertical2 0\nrun 1.5\naxis Vertical -1\nrun 2\nrun 3");
		Assert.Equal(2, Config.Step);
		Assert.Equal(3, Config.winNbStar);
		Assert.Equal(3, PlayerPrefs.GetInt("mission_1"));
		Assert.True(GameObject.Find("Apache").rigidbody.isKinematic);
		string screen = Host.Screen();
		Assert.Contains("\"Mission  Completed !\"", screen);
		Assert.Contains("\"your Time : " + Config.winScore + " sec\"", screen);
		Assert.Contains("[RestartBT]", screen);
		Assert.Contains("[MenuBT]", screen);
		Assert.Equal(0, PlayerPrefs.GetInt("lowfps", -1));

		// A slower landing gives fewer stars and leaves the saved three.
		Host.Do("tap RestartBT\nrun 0.2\nrun 2.2\naxis Vertical 1\nrun 0.6\naxis Vertical 0\nrun 25\naxis Vertical2 1\nrun 2\naxis Vertical2 0\nrun 1.5\naxis Vertical -1\nrun 2\naxis Vertical 0\nrun 3");
		Assert.Equal(2, Config.Step);
		Assert.Equal(2, Config.winNbStar);
		Assert.Equal(3, PlayerPrefs.GetInt("mission_1"));
	}

	[Fact]
	public void PadUnlitOrTouchedOnItsSideDoesNotWin()
	{
		Host.Start();
		PlayerPrefs.SetInt("mission_1", 1);
		Host.Do("tap Pool Rings\ntap Go !\nrun 0.2\nkey Escape\nrun 2.2");
		Host.Do("axis Vertical 1\nrun 0.6\naxis Vertical 0\naxis Vertical2 1\nrun 2\naxis Vertical2 0\nrun 1.5\naxis Vertical -1\nrun 3");
		Assert.Equal(1, Config.Step);
		// Lit, it is won from where the copter rests.
		Host.Find<Clignote>("PadFin").setWarning();
		Host.Do("run 0.1");
		Assert.Equal(2, Config.Step);

		// Along the ground into the pad's side: its side is touched, not its top.
		Host.Start();
		Host.Fly("FreeFlight");
		// A low forward glide meets the pad's edge; the copter is held between z 16.5 and 17.1
		// against its side.
		Host.Do("axis Vertical -1\nrun 0.5\naxis Vertical 0\naxis Vertical2 0.6\nrun 4");
		Assert.Equal(1, Config.Step);
		Assert.InRange(Apache.position.z, 16.5f, 17.1f);
	}
}
