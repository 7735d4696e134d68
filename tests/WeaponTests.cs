/*
 * Fires the copter's machine gun and rockets and lets the Escort Train turrets fire back. The
 * tests count spawned clones by name, read bullet fields and the score, and check marks drawn on
 * the screen. The last test walks the tutorial step by step. Count scans all scene objects on each
 * call, so it sees clones from the frames just run and drops destroyed ones.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WeaponTests
{
	static int Count(string name) { return Engine.Objects().Count(o => o.name == name); }

	[Fact]
	public void MachineGunAlternatesMuzzlesPushesTargetsOnceAndScoresOnTheCrane()
	{
		Host.Start();
		Host.Fly("FreeFlight");
		// From (-2, 1, 10) the target near (-2, 1, 35) lies straight ahead.
		Host.FlyTo(new Vector3(-2, 1, 10));
		GameObject target = GameObject.Find("Cible1");
		Host.Do("button Mitraillette\nrun 0.017");
		Assert.True(Host.Find<PlayerMove>("Apache").fireGun);
		Assert.Equal(1, Count("Bullet(Clone)"));
		Bullet first = Engine.Objects().First(o => o.name == "Bullet(Clone)").GetComponent<Bullet>();
		Vector3 muzzle = GameObject.Find("departGun1").transform.position;
		Assert.Equal(muzzle.x, first.transform.position.x);
		// The shot's length is the gap from the muzzle to the hit at z 34.9; for example, a muzzle
		// at z 11 would give 23.9.
		Assert.Equal(34.9f - muzzle.z, first.distanceFinal, 2);
		Assert.Equal(1, first.audioType);
		Host.Do("run 0.09");
		// Still one bullet 0.107 s in and two by 0.157 s, so the second shot comes between those
		// times.
		Assert.Equal(1, Count("Bullet(Clone)"));
		Host.Do("run 0.05");
		Assert.Equal(2, Count("Bullet(Clone)"));
		Assert.False(target.rigidbody.isKinematic);
		// The first hit makes the target physical and sets once, so it is pushed only once.
		Assert.True(target.GetComponent<CibleInit>().once);
		Host.Do("run 0.5");
		Assert.True(Vector3.Distance(target.transform.position, new Vector3(-2, 1, 35)) > 5);
		Assert.True(Count("BulletExplosion(Clone)") > 0);
		// The second press stops firing; a second later every bullet is gone.
		Host.Do("button Mitraillette\nrun 1");
		Assert.Equal(0, Count("Bullet(Clone)"));

		// The crane, farther on: each shot that hits it adds 0.5.
		Host.FlyTo(new Vector3(0, 1, 10));
		float before = Config.currentScore;
		Host.Do("button Mitraillette\nrun 0.6\nbutton Mitraillette");
		// 0.6 s of fire lands five hits: 5 × 0.5 = 2.5.
		Assert.Equal(2.5f, Config.currentScore - before);
		// Nothing in range: the shot flies 40 and leaves no impact.
		Host.Do("axis Horizontal2 1\nrun 1.5\naxis Horizontal2 0\nrun 0.6\nbutton Mitraillette\nrun 0.017\nbutton Mitraillette");
		Assert.Equal(40f, Engine.Objects().Last(o => o.name == "Bullet(Clone)").GetComponent<Bullet>().distanceFinal);
	}

	[Fact]
	public void RocketsFlyOffTheCopterWhileOn()
	{
		Host.Start();
		Host.Fly("FreeFlight");
		Host.Do("button Rocket\nrun 0.017");
		Assert.True(Host.Find<PlayerMove>("Apache").fireRocket);
		// One rocket on the first frame, three by one second, with the first past z 15.
		Assert.Equal(1, Count("Rocket(Clone)"));
		Transform rocket = Engine.Objects().First(o => o.name == "Rocket(Clone)").transform;
		Host.Do("run 1");
		Assert.True(rocket.position.z > 15);
		Assert.Equal(3, Count("Rocket(Clone)"));
		// Flying after them at full speed, the copter catches none of its own rockets.
		Host.Do("axis Vertical2 1\nrun 3\naxis Vertical2 0");
		Assert.Equal(1, Config.Step);
		Assert.Equal(0, Count("ImpactRocket(Clone)"));
		int fired = Count("Rocket(Clone)");
		// A second press stops the rockets, so the count no longer grows.
		Host.Do("button Rocket\nrun 1");
		Assert.Equal(fired, Count("Rocket(Clone)"));
	}

	[Fact]
	public void TurretsAimAndFireRocketsAndBulletsThatMarkTheScreen()
	{
		Host.Start();
		Host.OpenAll();
		Host.Fly("Escort Train");
		Host.Do("axis Vertical 0.5\nrun 0.2\naxis Vertical 0");
		// Machine gun on the action button.
		Host.Do("button Mitraillette\nrun 0.1\nbutton Mitraillette");
		Assert.True(Count("Bullet(Clone)") >= 1);
		Host.Do("run 3.5");
		Assert.True(Count("Rocket(Clone)") >= 1);
		Assert.True(Count("ImpactBullet(Clone)") > 0);
		Assert.Contains(GUI.LastFrame, d => d.kind == "texture" && d.text == "hole");
		// Runs at most 360 frames, stopping at the first rocket impact.
		for (int i = 0; i < 360 && Count("ImpactRocket(Clone)") == 0; i++) Engine.Frame();
		Assert.Equal(1, Count("ImpactRocket(Clone)"));
		Assert.Equal(1, Count("RocketExplosion(Clone)"));
		// A rocket's hit is no crash: the flight goes on.
		Assert.Equal(1, Config.Step);
		Engine.Frame();
		// The crack is drawn rotated and at full alpha, fades below 0.6 within 2 s, and its impact
		// is gone 2.6 s after the hit.
		Drawn crack = GUI.LastFrame.First(d => d.text == "crack");
		Assert.NotEqual(0f, crack.angle);
		Assert.Equal(1f, crack.color.a);
		Host.Do("run 2");
		Assert.True(GUI.LastFrame.First(d => d.text == "crack").color.a < 0.6f);
		Host.Do("run 0.6");
		Assert.Equal(0, Count("ImpactRocket(Clone)"));
	}

	[Fact]
	public void TutorialWaitsForEachActionAndTheButtonStopsIt()
	{
		Host.Start();
		Host.Fly("FreeFlight");
		ManageGUI gui = Host.Find<ManageGUI>("GuiControl");
		Host.Do("button Tuto\nrun 0.1");
		Assert.Contains(GUI.LastFrame, d => d.text == "TUTORIAL");
		// Starting the tutorial hides every pad and button.
		Assert.False(gui.guiLeftPad.enabled || gui.guiCenterPad.enabled || gui.guiRightPad.enabled || gui.guiCamera.enabled || gui.guiFire.enabled || gui.guiPause.enabled);
		Host.Do("run 3.7");
		Assert.Contains(GUI.LastFrame, d => d.text == "left pad");
		Assert.True(gui.guiLeftPad.enabled);
		// Five more seconds without input keep the same hint, so the tutorial waits for the
		// action.
		Host.Do("run 5");
		Assert.Contains(GUI.LastFrame, d => d.text == "left pad");
		// Each action's Bravo leads, 3.6 s later, to the hint at the same index: the next step's
		// hint, ending with End of Tutorial.
		string[] actions = {
			"axis Vertical 1\nrun 0.6\naxis Vertical 0",
			"axis Horizontal2 1\nrun 0.6\naxis Horizontal2 0",
			"axis Vertical2 1\nrun 0.6\naxis Vertical2 0",
			"axis Horizontal 1\nrun 0.6\naxis Horizontal 0",
			"mouse down 372 264\nmouse move 412 264\nmouse up 412 264",
			"button Uturn",
			"button Rocket\nbutton Mitraillette\nbutton Rocket\nbutton Mitraillette",
			"click 750 434",
		};
		string[] hints = { "to turn Left/Right", "to Go Forward/Backward", "left Pad to strafe", "to admire the view", "to make a u turn", "rocket and machine gun", "3 Camera view", "End of Tutorial" };
		for (int i = 0; i < actions.Length; i++) {
			Host.Do(actions[i]);
			// Waits up to 300 frames for Bravo, since some actions take several frames to
			// register.
			for (int f = 0; f < 300 && !GUI.LastFrame.Any(d => d.text == "Bravo !"); f++) Engine.Frame();
			Assert.Contains(GUI.LastFrame, d => d.text == "Bravo !");
			Host.Do("run 3.6");
			Assert.True(GUI.LastFrame.Any(d => d.text == hints[i]), i + ": " + string.Join("|", GUI.LastFrame.Select(d => d.text)));
		}
		// After the last step all controls come back and the Tuto component is switched off.
		Host.Do("run 4.5");
		Assert.True(gui.guiLeftPad.enabled && gui.guiCenterPad.enabled && gui.guiRightPad.enabled && gui.guiCamera.enabled && gui.guiFire.enabled && gui.guiPause.enabled);
		Assert.False(Host.Find<Tuto>("Tuto").enabled);

		// Left-handed, the hint names the other pad; the button again stops at once.
		Host.Do("restart");
		// Left-handed controls are set after the restart and before the flight, so the hint names
		// the right pad.
		Host.Controls(1, true);
		Host.Fly("FreeFlight");
		Host.Do("button Tuto\nrun 3.8");
		Assert.Contains(GUI.LastFrame, d => d.text == "right pad");
		// A second Tuto press ends the tutorial at once, removing the hint and bringing back the
		// camera button.
		Host.Do("button Tuto\nrun 0.1");
		Assert.DoesNotContain(GUI.LastFrame, d => d.text == "right pad");
		Assert.True(Host.Find<ManageGUI>("GuiControl").guiCamera.enabled);
	}
}
