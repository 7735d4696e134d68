/*
 * Drives the touch controls through the host with scripted text commands. Each test enters a
 * mission from the menu with a chosen pad mode and hand, then feeds touches, tilts and timed runs.
 * It then checks the on-screen layout, the pad state and where the copter ends up. Every test
 * starts from Fly, so all input begins in the same state after the intro is skipped. Screen rects
 * are in pixels with y growing upward, matching the touch coordinates used below.
 */
using UnityEngine;
using Xunit;

public class TouchTests
{
	/// <summary>
	/// Looked up by name on every access, so it always reaches the copter of the scene Fly last
	/// loaded.
	/// </summary>
	static Transform Apache { get { return GameObject.Find("Apache").transform; } }
	static GUITexture Gui(string name) { return GameObject.Find(name).GetComponent<GUITexture>(); }

	/// <summary>The mode picked in the menu, then on Android into a mission, its intro skipped with Back.</summary>
	static void Fly(int mission, int pad = 1, bool leftHand = false)
	{
		Host.Start();
		Host.OpenAll();
		// Controls are set before the mission is launched, so the GUI comes up already laid out
		// for this pad mode and hand.
		Host.Controls(pad, leftHand);
		Host.Do("platform android");
		Host.Find<Menu>("Camera").launchMission(mission);
		// The short run lets the intro begin before Back skips it, and the 2.2 s run lets it
		// settle at step 5. The tests below take step 5 as their start.
		Host.Do("run 0.2\nbutton Back\nrun 2.2");
		Assert.Equal(5, Config.Step);
	}

	[Fact]
	public void LayoutFollowsPadModeHandAndMissionButtons()
	{
		// Default mode, right hand: the left pad spans x 8..168 and y 16..276, and the right pad
		// spans 564..768 and 32..236. The touch points in the other tests are chosen from these
		// extents.
		Fly(0);
		Assert.Equal(new Rect(8, 16, 160, 260), Gui("LeftPad").ScreenRect());
		Assert.Equal(new Rect(564, 32, 204, 204), Gui("RightPad").ScreenRect());
		Assert.Equal(new Rect(188, 144, 368, 240), Gui("CenterPad").ScreenRect());
		Assert.Equal(new Rect(630, 256, 150, 70), Gui("FireButton").ScreenRect());
		Assert.True(Gui("CanadairButton").enabled && !Gui("JaugeWaterButton").enabled);

		// Left-handed, each rect is mirrored across an 800-pixel width, x' = 800 - x - width. So
		// the left pad goes to 800 - 8 - 160 = 632 and the fire button to 800 - 630 - 150 = 20.
		Fly(0, 1, true);
		Assert.Equal(632f, Gui("LeftPad").ScreenRect().x);
		Assert.Equal(32f, Gui("RightPad").ScreenRect().x);
		Assert.Equal(20f, Gui("FireButton").ScreenRect().x);

		// In mode 2 the left pad takes the same square as the right pad, and mission 2 drops the
		// water and weapon buttons.
		Fly(2, 2);
		Assert.Equal(new Rect(32, 32, 204, 204), Gui("LeftPad").ScreenRect());
		Assert.False(Gui("CanadairButton").enabled || Gui("FireButton").enabled || Gui("FillButton").enabled);

		// Mode 0 has no right pad; mission 7 keeps the water buttons but not fire.
		Fly(7, 0);
		Assert.Null(GameObject.Find("RightPad"));
		Assert.True(Gui("CanadairButton").enabled && Gui("JaugeWaterButton").enabled && !Gui("FireButton").enabled);
		Assert.Equal(new Rect(652, 52, 80, 80), Gui("CanadairButton").ScreenRect());
	}

	[Fact]
	public void PadsFlyTheCopterAndReleasedPadsStopIt()
	{
		Fly(0);
		GuiPad left = Host.Find<GuiPad>("LeftPad");
		// Top middle of the left pad: full climb, no strafe.
		Host.Do("touch 1 Began 88 275\nrun 0.017");
		Assert.Equal(1, left.status);
		Assert.Equal(0f, left.position.x);
		// x 88 is the pad's centre (8 + 80), so strafe is exactly 0. y 275 is 129 above the centre
		// 146, over a half-height of 130, which gives about 0.99.
		Assert.InRange(left.position.y, 0.99f, 1f);
		// The first frame of pad input already moves the step from 5 to 1.
		Assert.Equal(1, Config.Step);
		Host.Do("touch 1 Stationary 88 275\nrun 1");
		// Status goes to 1 on Began, 2 while held and 0 on Ended.
		Assert.Equal(2, left.status);
		Assert.True(Apache.position.y > 4);
		Host.Do("touch 1 Ended 88 275\nrun 0.017");
		Assert.Equal(0, left.status);
		// The 0.6 s after release lets the vertical speed come down to exactly zero.
		Host.Do("run 0.6");
		Assert.Equal(0f, Host.Find<CopterPhysique>("Apache").vitesseY);

		// Right pad: right edge turns, top edge flies forward.
		Host.Do("touch 2 Began 767 134\nrun 1\ntouch 2 Ended 767 134\nrun 0.6");
		// 767 is the right pad's edge (564 + 204 = 768) at its middle height 134, so a second of
		// full turn ends between 55 and 62 degrees of yaw.
		Assert.InRange(Apache.eulerAngles.y, 55f, 62f);
		float yaw = Apache.eulerAngles.y;
		Vector3 p = Apache.position;
		// 666 is the right pad's centre x and 235 its top, so the copter flies straight ahead
		// about 10 units with its yaw unchanged.
		Host.Do("touch 2 Began 666 235\nrun 1\ntouch 2 Ended 666 235\nrun 0.6");
		Assert.InRange(Vector3.Dot(Apache.position - p, Apache.forward), 9.5f, 10.5f);
		Assert.Equal(yaw, Apache.eulerAngles.y, 1);
	}

	[Fact]
	public void RealModeSwapsTurnAndStrafeBetweenThePads()
	{
		Fly(0, 2);
		// Left pad (32..236, 32..236), right edge: turns.
		Host.Do("touch 1 Began 235 134\nrun 1\ntouch 1 Ended 235 134\nrun 0.6");
		Assert.InRange(Apache.eulerAngles.y, 55f, 62f);
		Vector3 p = Apache.position;
		// In mode 2 the right pad's right edge strafes instead, moving about 6 units along the
		// copter's right.
		Host.Do("touch 2 Began 767 134\nrun 1\ntouch 2 Ended 767 134\nrun 0.6");
		Assert.InRange(Vector3.Dot(Apache.position - p, Apache.right), 5.5f, 6.5f);
	}

	[Fact]
	public void CentrePadSwipesAUturnDragsTheViewAndButtonsActOncePerPress()
	{
		Fly(0);
		// The swipe crosses 150 px of the centre pad in two frames; after 1.5 s the copter has
		// turned exactly 180 degrees.
		Host.Do("touch 3 Began 250 264\nrun 0.017\ntouch 3 Moved 300 264\nrun 0.017\ntouch 3 Ended 400 264\nrun 1.5");
		Assert.Equal(180f, Apache.eulerAngles.y, 1);
		CameraMove view = Host.Find<CameraMove>("Main Camera");
		// The 3 s run lets the U-turn end first; then 40 px of drag turns the view by 11.25
		// degrees.
		Host.Do("run 3\ntouch 3 Began 300 264\nrun 0.017\ntouch 3 Moved 340 264\nrun 0.017");
		Assert.Equal(11.25f, view.rotateView.y, 2);
		Host.Do("touch 3 Ended 340 264\nrun 0.5");

		// Held for a second, the camera button still switches once.
		Host.Do("touch 4 Began 750 434\nrun 0.017");
		// About a second of stationary frames, to show holding doesn't repeat the switch.
		for (int i = 0; i < 60; i++) Host.Do("touch 4 Stationary 750 434\nrun 0.017");
		Host.Do("touch 4 Ended 750 434\nrun 0.017");
		Assert.Equal(1, Config.isCockpit);
		// Fire button: the left half the machine gun, the right half rockets.
		Host.Do("touch 5 Began 650 290\nrun 0.017\ntouch 5 Ended 650 290\nrun 0.017\ntouch 6 Began 770 290\nrun 0.017\ntouch 6 Ended 770 290\nrun 0.017");
		PlayerMove move = Host.Find<PlayerMove>("Apache");
		Assert.True(move.fireGun && move.fireRocket);
		// 50,434 is the pause button's place; one frame is enough to reach step 3.
		Host.Do("touch 7 Began 50 434\nrun 0.017");
		Assert.Equal(3, Config.Step);
	}

	[Fact]
	public void TiltTurnsAndFliesPastTheDeadZoneFromABaselineTakenWhileWaiting()
	{
		Fly(0, 0);
		// Held at a roll while waiting: that roll is the baseline.
		Host.Do("tilt 0.02 -0.3 -0.9\nrun 0.5");
		Assert.Equal(5, Config.Step);
		InputGyro gyro = Host.Find<InputGyro>("Apache");
		// -0.3 in the tilt's second component is read as a baseline of 27; -0.1 below gives 9.
		Assert.Equal(27f, gyro.defaultRoll, 2);
		// 0.2 in the first component turns for a second, moving the step to 1 and the yaw to
		// 40..46.
		Host.Do("tilt 0.2 -0.3 -0.9\nrun 1\ntilt 0 -0.3 -0.9\nrun 0.6");
		Assert.Equal(1, Config.Step);
		Assert.InRange(Apache.eulerAngles.y, 40f, 46f);
		Vector3 p = Apache.position;
		// Going from -0.3 to -0.1 in the second component leaves the baseline and flies about 9
		// units forward.
		Host.Do("tilt 0 -0.1 -0.9\nrun 1\ntilt 0 -0.3 -0.9\nrun 0.6");
		Assert.InRange(Vector3.Dot(Apache.position - p, Apache.forward), 8.5f, 9.5f);

		// Reset Gyro takes the roll of the moment as the new baseline.
		Host.Do("tilt 0 -0.1 -0.9\nrun 0.017\nbutton Back\nrun 0.5\ntap Reset Gyro\nrun 0.5");
		Assert.Equal(9f, gyro.defaultRoll, 2);
		Assert.Equal(1, Config.Step);
		p = Apache.position;
		// The new baseline equals the tilt still held, so a second of running leaves the copter in
		// place.
		Host.Do("run 1");
		Assert.Equal(0f, Vector3.Distance(p, Apache.position), 2);
		// The left pad climbs in tilt mode too.
		Assert.Contains("guitexture LeftPad", Host.Screen());
		Host.Do("touch 1 Began 88 275\nrun 0.017\ntouch 1 Stationary 88 275\nrun 1\ntouch 1 Ended 88 275\nrun 0.6");
		Assert.True(Apache.position.y > p.y + 3);
	}
}
