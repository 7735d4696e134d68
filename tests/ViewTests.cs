/*
 * Checks camera views, pause, crash outcomes and on-screen messages by flying named scenes through
 * the host. The tests read the camera, scene objects and drawn screen text. Config.isCockpit is
 * the view the button at 750,434 cycles: 0 behind the copter, 1 a fixed scene camera, 2 the
 * cockpit. Config.Step is read as the game state: 3 while paused, 5 once the pause ends, 2 after a
 * failed flight. Block places a box collider in the scene so the camera tests have an obstacle.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ViewTests
{
	static Transform Cam { get { return GameObject.Find("Main Camera").transform; } }

	static GameObject Block(Vector3 position, Vector3 size)
	{
		GameObject go = new GameObject("Block");
		go.layer = 12;
		go.transform.position = position;
		go.AddComponent<BoxCollider>().size = size;
		return go;
	}

	[Fact]
	public void CameraFollowsBehindCyclesStaticAndCockpitAndPullsInBeforeAnObstacle()
	{
		Host.Start();
		Host.Fly("FreeFlight");
		Host.Do("run 3");
		Assert.Equal(0, Config.isCockpit);
		// Behind view: 7.8 units back at 13 degrees up plus 1 unit of height, about (0, 2.75,
		// -7.60).
		Vector3 behind = new Vector3(0, 1 + 7.8f * Mathf.Sin(13 * Mathf.Deg2Rad), -7.8f * Mathf.Cos(13 * Mathf.Deg2Rad));
		Assert.True(Vector3.Distance(Cam.position, behind) < 0.05f, Cam.position.ToString());

		// The nearest fixed camera is blocked: the next nearest with a clear line is taken.
		Block(new Vector3(5, 3, -5), new Vector3(1, 1, 1));
		Host.Do("click 750 434\nrun 0.5");
		Assert.Equal(1, Config.isCockpit);
		// The camera sits exactly on FreeCam2's position, not between cameras.
		Assert.Equal(GameObject.Find("FreeCam2").transform.position, Cam.position);
		Assert.Contains("label \"Static  Cam\"", Host.Screen());

		Host.Do("run 1.5\nclick 750 434\nrun 0.5");
		Assert.Equal(2, Config.isCockpit);
		// The cockpit view hides the copter's model and puts the camera within 0.6 of the copter.
		Assert.False(GameObject.Find("ApacheModele").renderer.enabled);
		Assert.True(Vector3.Distance(Cam.position, GameObject.Find("Apache").transform.position) < 0.6f);
		Host.Do("click 750 434\nrun 0.5");
		Assert.Equal(0, Config.isCockpit);
		Assert.True(GameObject.Find("ApacheModele").renderer.enabled);

		// A 4x4x1 box at z -4 stands between the copter and the behind position near z -7.6, so
		// the camera pulls in to 2.5..3.6 away.
		Block(new Vector3(0, 2, -4), new Vector3(4, 4, 1));
		Host.Do("run 0.5");
		Assert.InRange(Vector3.Distance(Cam.position, GameObject.Find("Apache").transform.position), 2.5f, 3.6f);
	}

	[Fact]
	public void DockerSkipsTheCockpitAndDemolitionStaysOnTheStaticCameras()
	{
		Host.Start();
		// Every mission is marked in PlayerPrefs first, so Docker and later Demolition can be
		// flown.
		foreach (OneMission m in Config.AllMissions) PlayerPrefs.SetInt("mission_" + m.Id, 1);
		Host.Fly("Docker");
		Host.Do("click 750 434\nrun 0.2");
		Assert.Equal(1, Config.isCockpit);
		// From the fixed camera, the next click goes back to 0, never to 2.
		Host.Do("run 1.5\nclick 750 434\nrun 0.2");
		Assert.Equal(0, Config.isCockpit);

		// Escape pauses and MenuBT returns to the menu before the next mission is flown.
		Host.Do("key Escape\nrun 0.5\ntap MenuBT\nrun 0.1");
		Host.Fly("Demolition");
		// Demolition starts on a fixed camera, and a click only brings up the refusal label.
		Assert.Equal(1, Config.isCockpit);
		Host.Do("click 750 434\nrun 0.2");
		Assert.Equal(1, Config.isCockpit);
		Assert.Contains("label \"Can't change View\"", Host.Screen());
	}

	[Fact]
	public void PauseStopsTimeAndSoundSlidesThePanelAndRestoresTheStep()
	{
		Host.Start();
		Host.Fly("FreeFlight");
		Host.Do("key Escape\nrun 0.5");
		Assert.Equal(3, Config.Step);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(AudioListener.pause);
		Assert.False(Config.showGUI);
		Assert.Null(GameObject.Find("CenterPad"));
		string screen = Host.Screen();
		Assert.Contains("label \"Pause : Mission 1\"", screen);
		// The pause panel is drawn at (0, 140) with size 114x200.
		Assert.Contains("texture pauseBox (0, 140, 114, 200)", screen);
		Assert.DoesNotContain("Reset Gyro", screen);
		Host.Do("key Escape\nrun 0.5");
		Assert.Equal(5, Config.Step);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(AudioListener.pause);
		Assert.NotNull(GameObject.Find("CenterPad"));

		// A click on the pause button pauses; the panel's own button over it closes the panel.
		Host.Do("click 50 434\nrun 0.5");
		Assert.Equal(3, Config.Step);
		Host.Do("tap PauseBT\nrun 0.5");
		Assert.Equal(5, Config.Step);
		// Restart reloads the same level with time running and the step back at 0.
		Host.Do("click 50 434\nrun 0.5\ntap RestartBT\nrun 0.1");
		Assert.Equal("FreeFlight", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0, Config.Step);
		// Leaving the application pauses the game; coming back keeps it paused and silent.
		Host.Do("run 2.2");
		Engine.ApplicationPause(true);
		Host.Do("run 0.5");
		Assert.Equal(3, Config.Step);
		// The listener is unpaused by hand before the return. The true read afterwards shows the
		// return pauses sound again while the game stays paused.
		AudioListener.pause = false;
		Engine.ApplicationPause(false);
		Assert.True(AudioListener.pause);
		Host.Do("tap MenuBT\nrun 0.1");
		Assert.Equal("menu", Application.loadedLevelName);

		// Paused with the pause button's place during Demolition's intro: it stays paused, controls
		// hidden, until the panel is closed.
		Host.OpenAll();
		// The pause button's place is clicked half a second into Demolition's intro.
		Host.Do("tap Demolition\ntap Go !\nrun 0.5\nclick 50 434\nrun 0.5");
		Assert.Equal(3, Config.Step);
		Assert.Null(GameObject.Find("CenterPad"));
		Host.Do("key Escape\nrun 0.5");
		Assert.Equal(5, Config.Step);
		Assert.NotNull(GameObject.Find("CenterPad"));
	}

	[Fact]
	public void HardHitExplodesAndWaterSplashesAndSinksEachOpeningTheFailedBox()
	{
		Host.Start();
		Host.Fly("FreeFlight");
		// Touching the ground slowly in full flight is no crash; full speed into the crane is.
		Host.Do("axis Vertical2 -1\naxis Vertical -0.1\nrun 3\naxis Vertical 1\nrun 0.3\naxis Vertical 0\nrun 0.5");
		Assert.Equal(1, Config.Step);
		Host.Do("axis Vertical2 1\nrun 11");
		Assert.Equal(2, Config.Step);
		Assert.False(GameObject.Find("ApacheModele").renderer.enabled);
		Assert.NotNull(GameObject.Find("HeliExplosion(Clone)"));
		string screen = Host.Screen();
		Assert.Contains("label \"Mission  Failed\"", screen);
		Assert.Contains("[RestartBT]", screen);
		Assert.Contains("[MenuBT]", screen);
		// A failed mission leaves its PlayerPrefs entry at 0.
		Assert.Equal(0, PlayerPrefs.GetInt("mission_1"));

		Host.Do("axis Vertical2 0\ntap RestartBT\nrun 2.3");
		Assert.Equal(5, Config.Step);
		// After the restart's intro, turning and then flying ends in the water: step 2 with a
		// splash.
		Host.Do("axis Horizontal -1\nrun 3.3\naxis Horizontal 0\nrun 0.5\naxis Vertical -1\nrun 1");
		Assert.Equal(2, Config.Step);
		Assert.NotNull(GameObject.Find("HeliSplash(Clone)"));
		float y = GameObject.Find("Apache").transform.position.y;
		float yaw = GameObject.Find("Apache").transform.eulerAngles.y;
		Host.Do("axis Vertical 0\nrun 0.3");
		// In 0.3 s the copter sinks 0.85..0.95, about 3 units a second, and its yaw keeps
		// changing.
		Assert.InRange(y - GameObject.Find("Apache").transform.position.y, 0.85f, 0.95f);
		Assert.NotEqual(yaw, GameObject.Find("Apache").transform.eulerAngles.y);
		Assert.Contains("label \"Mission  Failed\"", Host.Screen());
	}

	[Fact]
	public void MessagesFadeInAndOutUnlessOutlined()
	{
		Host.Start();
		Host.Fly("FreeFlight");
		Write write = Host.Find<Write>("Main Camera");
		write.ecrire("Plain", string.Empty, 2, 0, 1);
		Host.Do("run 0.1");
		// 0.1 s in, the text is still fading in below half alpha; it is full at 1.1 s and gone by
		// 2.1 s.
		Assert.Contains(GUI.LastFrame, d => d.text == "Plain" && d.color.a > 0 && d.color.a < 0.5f);
		Host.Do("run 1");
		Assert.Contains(GUI.LastFrame, d => d.text == "Plain" && d.color.a == 1);
		Host.Do("run 1");
		Assert.DoesNotContain(GUI.LastFrame, d => d.text == "Plain");
		write.ecrire("Outlined", "Second", 2, 1, 1);
		Host.Do("run 0.1");
		// With the second call's arguments, each text is drawn five times at full alpha from the
		// first frames, with no fade-in.
		Assert.Equal(5, GUI.LastFrame.Count(d => d.text == "Outlined" && d.color.a == 1));
		Assert.Equal(5, GUI.LastFrame.Count(d => d.text == "Second"));
		// On a slow device the outline goes.
		Host.Do("fps 12\nrun 6");
		write.ecrire("Outlined", "Second", 2, 1, 1);
		Host.Do("run 0.1");
		Assert.Equal(1, GUI.LastFrame.Count(d => d.text == "Outlined"));
	}
}
