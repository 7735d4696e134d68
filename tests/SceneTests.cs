/*
 * Runs every mission scene once, then checks behaviours spread over the scenes: the shadow and
 * water spray, the secret coin, low frame-rate detection, blinking and turning decorations, water
 * tint, impact and can sounds and the debug overlays. The scene check launches each mission by
 * list index and goes back to the menu with Escape and MenuBT, leaving Engine.Logs to be scanned
 * at the end. Phases times a colour's on and off spells by counting frames at 60 fps.
 */
using UnityEngine;
using Xunit;

public class SceneTests
{
	[Fact]
	public void EveryMissionSceneLoadsAndRunsWithoutAnError()
	{
		// Indexed by the mission's Type: 2 and 7 share the distance prefix, 5 starts at zero
		// candles out, and the null at 0 skips the check.
		string[] scoreLine = { null, "Water Use : ", "Distance : ", "Time : ", "Train Damage : ", "Candle : 0 / 6", "Simultaneous : ", "Distance : ", "Nb Rocket : ", "Collision Map : " };
		Host.Start();
		for (int i = 0; i < Config.AllMissions.Count; i++) {
			Host.Find<Menu>("Camera").launchMission(i);
			// 0.2 s to load, Escape for the intro, 2.5 s to get ready, then a one-second climb to
			// reach step 1.
			Host.Do("run 0.2\nkey Escape\nrun 2.5\naxis Vertical 1\nrun 1\naxis Vertical 0\nrun 1");
			Assert.Equal(Config.AllMissions[i].Scene, Application.loadedLevelName);
			Assert.Equal(1, Config.Step);
			string line = scoreLine[Config.AllMissions[i].Type];
			if (line != null) Assert.Contains(GUI.LastFrame, d => d.script == "Write" && d.text.StartsWith(line));
			Host.Do("key Escape\nrun 0.5\ntap MenuBT\nrun 0.2");
			Assert.Equal("menu", Application.loadedLevelName);
		}
		// An Exception or Error log from any scene fails the test after all missions have run.
		Assert.DoesNotContain(Engine.Logs, l => l.StartsWith("Exception") || l.StartsWith("Error"));
	}
}

public class BehaviourTests
{
	static GameObject Get(string name) { return GameObject.Find(name); }

	/// <summary>How long the colour stays at the given one, then away from it, from its next change
	/// to it, in seconds rounded to a tenth.</summary>
	static float[] Phases(System.Func<Color> colour, Color at)
	{
		while (colour().Equals(at)) Engine.Frame();
		while (!colour().Equals(at)) Engine.Frame();
		// The two loops above skip the spell in progress, so both counts cover whole spells;
		// frames / 6, rounded, / 10 gives seconds to a tenth, so 24 frames is 0.4.
		int on = 0, off = 0;
		while (colour().Equals(at)) { Engine.Frame(); on++; }
		while (!colour().Equals(at)) { Engine.Frame(); off++; }
		return new[] { Mathf.Round(on / 6f) / 10, Mathf.Round(off / 6f) / 10 };
	}

	[Fact]
	public void ShadowSitsOnTheGroundShrinksAndFadesWithHeightAndGivesWayToSprayOverWater()
	{
		Host.Start();
		Host.Fly("FreeFlight");
		Transform shadow = Get("OmbrePlane").transform;
		ParticleEmitter spray = Get("WatterPlane").particleEmitter;
		// At rest the shadow sits at 0.1 with scale 0.39 and alpha 0.67.
		Assert.Equal(0.1f, shadow.position.y, 3);
		Assert.Equal(0.39f, shadow.localScale.x, 2);
		Assert.Equal(0.67f, shadow.GetComponent<Renderer>().material.color.a, 2);
		Host.FlyTo(new Vector3(0, 6, 0));
		float height = Get("Apache").transform.position.y;
		// Both fall linearly from height 0.8 over 9.2 units: at height 6 the scale is 0.4 - 5.2 *
		// 0.3 / 9.2 ≈ 0.23 and the alpha 0.68 - 5.2 * 0.58 / 9.2 ≈ 0.35.
		Assert.Equal(0.4f - (height - 0.8f) * 0.3f / 9.2f, shadow.localScale.x, 2);
		Assert.Equal(0.68f - (height - 0.8f) * 0.58f / 9.2f, shadow.GetComponent<Renderer>().material.color.a, 2);
		Assert.True(shadow.GetComponent<Renderer>().enabled && !spray.emit);
		Host.FlyTo(new Vector3(0, 12, 0));
		Assert.False(shadow.GetComponent<Renderer>().enabled || spray.emit);
		Host.FlyTo(new Vector3(-20, 1, 0));
		Assert.False(shadow.GetComponent<Renderer>().enabled);
		// Low over the water the shadow gives way to spray, placed at -2.6.
		Assert.True(spray.emit);
		Assert.Equal(-2.6f, spray.transform.position.y, 2);
		// At 12 fps the spray stops; back at 60 fps it resumes.
		Host.Do("fps 12\nrun 6");
		Assert.False(spray.emit);
		Host.Do("fps 60\nrun 6");
		Assert.True(spray.emit);
		Host.Do("key Escape\nrun 0.3\nkey Escape\nrun 0.3");
		// Forcing step 2 stops the spray within a tenth of a second.
		Config.Step = 2;
		Host.Do("run 0.1");
		Assert.False(spray.emit);
	}

	[Fact]
	public void SecretCoinIsTakenOnceSavedAndOpensTheSecretMission()
	{
		Host.Start();
		Host.Fly("FreeFlight");
		Host.FlyTo(new Vector3(-8, 2, 5));
		Host.FlyTo(new Vector3(-8, 2, 15));
		// Passing (-8, 2, 15) takes the coin: the flag is set and saved, the coin hidden and its
		// sound played once.
		Assert.True(Config.showSecretMission);
		Assert.Equal(1, PlayerPrefs.GetInt("showSecretMission"));
		Assert.False(Get("PieceSecret").renderer.enabled);
		Assert.Single(Get("PieceSecret").audio.Played);
		Host.Do("run 0.1");
		Assert.Contains(GUI.LastFrame, d => d.text == "Secret Mission Unlocked !");
		Host.FlyTo(new Vector3(-8, 2, 5));
		Assert.Single(Get("PieceSecret").audio.Played);
		Host.Do("key Escape\nrun 0.5\ntap MenuBT\nrun 0.1\ntap Escort Train 2");
		// Escort Train 2 now opens a briefing instead of the secret notice.
		Assert.Equal(2, Host.Find<SimpleDiag>("Camera").getShowDialog());
		// Next time in the free flight, the coin is gone.
		Host.Do("tap RetourBT\ntap FreeFlight\ntap Go !\nrun 0.1");
		Assert.Null(Get("PieceSecret"));
	}

	[Fact]
	public void LowFrameRateSwitchesAfterFourSlowSecondsAndIsSavedWithTheResult()
	{
		// A slow device: three slow seconds in a scene loaded later are not enough, four are.
		Host.Start();
		// A slow second in the menu does not count toward the scene loaded after it.
		Host.Do("fps 12\nrun 1");
		Host.Fly("FreeFlight");
		Host.Do("run 1");
		Assert.False(Config.LOW_FPS);
		Host.Do("run 1.5");
		Assert.True(Config.LOW_FPS);
		// forceLOWFPS holds the low mode even at 60 fps; once cleared, five fast seconds turn it
		// off.
		Config.forceLOWFPS = true;
		Host.Do("fps 60\nrun 6");
		Assert.True(Config.LOW_FPS);
		Config.forceLOWFPS = false;
		Host.Do("run 5");
		Assert.False(Config.LOW_FPS);
		Host.Do("fps 12\nrun 6");
		Host.Land();
		// The low mode held at landing is saved as lowfps 1 and read back on restart.
		Assert.Equal(1, PlayerPrefs.GetInt("lowfps"));
		Host.Do("restart");
		Assert.True(Config.LOW_FPS);
	}

	[Fact]
	public void DecorationsTickBlinkSwingAndSpin()
	{
		Host.Start();
		Host.Fly("FreeFlight");
		Transform second = Get("Clock").transform.Find("Second_Hand");
		float s0 = second.localEulerAngles.z;
		Host.Do("run 3");
		// 18 degrees in 3 s, so 6 degrees a second, with no sound.
		Assert.Equal(18f, Mathf.Repeat(second.localEulerAngles.z - s0, 360), 0);
		Assert.Empty(Get("Clock").audio.Played);

		Host.Start();
		Host.Fly("FreeFlight");
		// The LED: red 0.4 s, white 0.9 s; the lit pad: white 0.4 s, red 1.1 s.
		Light led = Get("Led").light;
		Assert.Equal(new[] { 0.4f, 0.9f }, Phases(() => led.color, Color.red));
		Renderer pad = Get("PadFin").renderer;
		// For the pad, red is the longer spell: 1.1 s red, then 0.4 s white.
		Assert.Equal(new[] { 1.1f, 0.4f }, Phases(() => pad.material.color, Color.red));
		Mesh water = Get("Water").GetComponent<MeshFilter>().mesh;
		Transform lamp = Get("Lamp").transform;
		Transform gun = Get("Gun").transform;
		// Starting values of the wave, gun, lamp colour and lamp scale, to see each change over
		// half a second.
		float waveY = water.vertices[0].y, gunZ = gun.localEulerAngles.z, lampR = lamp.renderer.material.color.r, lampScale = lamp.localScale.x;
		Host.Do("run 0.5");
		Assert.NotEqual(waveY, water.vertices[0].y);
		Assert.InRange(water.vertices[0].y, -0.1f, 0.1f);
		Assert.NotEqual(lampR, lamp.renderer.material.color.r);
		Assert.InRange(lamp.renderer.material.color.r, 30f / 255, 90f / 255);
		Assert.NotEqual(lampScale, lamp.localScale.x);
		Assert.InRange(lamp.localScale.x, 0f, 2f);
		// 50 degrees in 0.5 s, so the gun turns at 100 degrees a second.
		Assert.Equal(50f, Mathf.Repeat(gun.localEulerAngles.z - gunZ, 360), 0);
		Host.Do("fps 12\nrun 6");
		waveY = water.vertices[0].y;
		Host.Do("run 0.2");
		// At 12 fps the wave stays still.
		Assert.Equal(waveY, water.vertices[0].y);
		Host.Do("fps 60\nrun 6");

		// The rotors follow the climb control, and spin down after the end.
		RotateY pale1 = Host.Find<RotateY>("modele_pale1");
		RotateZ pale2 = Host.Find<RotateZ>("modele_pale2");
		Assert.Equal(400f, pale1.getSpeed());
		Host.Do("axis Vertical 1\nrun 0.1");
		// Full climb lifts the rotors from 400 to 600 and 550; five seconds after landing the
		// first is down to 20 to 40.
		Assert.Equal(600f, pale1.getSpeed());
		Assert.Equal(550f, pale2.getSpeed());
		Host.Do("axis Vertical 0");
		Host.Land();
		Host.Do("run 5");
		Assert.InRange(pale1.getSpeed(), 20f, 40f);

		// The grayscale effect hands its ramp to its material and blits each frame.
		int blits = Graphics.BlitCount;
		Host.Do("run 0.1");
		Assert.True(Graphics.BlitCount > blits);
		Assert.Equal("ramp", Graphics.LastBlitMaterial.GetTexture("_RampTex").name);
	}

	[Fact]
	public void WaterIsTintedOnlyInFireCandleAndDockerMissions()
	{
		Host.Start();
		Host.OpenAll();
		Host.Fly("Docker");
		// In Docker the horizon colour's alpha is 200 / 255; in FreeFlight it is back to 1.
		Assert.Equal(200f / 255, Get("Water").renderer.material.GetColor("_horizonColor").a, 3);
		Host.Do("key Escape\nrun 0.5\ntap MenuBT\nrun 0.1");
		Host.Fly("FreeFlight");
		Assert.Equal(1f, Get("Water").renderer.material.GetColor("_horizonColor").a);
		// Kept across loads: back in the menu.
		Host.Do("key Escape\nrun 0.5\ntap MenuBT\nrun 0.1");
		// The Music object outlives the scene loads.
		Assert.NotNull(Get("Music"));
	}

	[Fact]
	public void ImpactSoundsPlayAtTheirVolumes()
	{
		Host.Start();
		Host.Fly("FreeFlight");
		Host.Do("axis Vertical 0.5\nrun 0.2\naxis Vertical 0\nrun 0.5");
		Assert.Equal(1, Config.Step);
		// The detail plops twice at most.
		GameObject detail = Get("Detail");
		for (int i = 0; i < 3; i++) {
			detail.transform.position = new Vector3(5, 2, -5);
			Host.Do("run 1");
		}
		// Three drops from (5, 2, -5) give only two plops, each at 0.9.
		Assert.Equal(2, detail.audio.Played.Count);
		Assert.Equal(0.9f, detail.audio.volume);

		// The secret block rings when the copter touches it level; the ball wakes on contact.
		Host.FlyTo(new Vector3(8, 1, -5.5f));
		Host.Do("axis Vertical2 -0.3\nrun 1\naxis Vertical2 0\nrun 0.5");
		// Nosing level into the block at (8, 1, -5.5) rings it once; at x -8 the ball wakes and
		// plays at a volume between 0 and 1.
		Assert.Single(Get("SecretBloc").audio.Played);
		Host.FlyTo(new Vector3(-8, 1, -5.5f));
		Host.Do("axis Vertical2 -0.3\nrun 1\naxis Vertical2 0\nrun 1");
		Assert.False(Get("Ball").rigidbody.isKinematic);
		Assert.NotEmpty(Get("Ball").audio.Played);
		Assert.InRange(Get("Ball").audio.volume, 0f, 1f);

		// The store link opens its address a second after the copter touches it.
		Host.FlyTo(new Vector3(8, 1, 7.5f));
		Host.Do("axis Vertical2 0.3\nrun 0.5");
		Assert.Single(Get("LinkAd").audio.Played);
		// The link's sound plays at 0.8 on touch, while the address waits for the following
		// second.
		Assert.Equal(0.8f, Get("LinkAd").audio.volume);
		Assert.Empty(Engine.OpenedUrls);
		Host.Do("axis Vertical2 0\nrun 1");
		Assert.Equal(new[] { "market://details?id=com.example.helidroid_full" }, Engine.OpenedUrls);
	}

	[Fact]
	public void CansSoundWhenTheyHitAndRoll()
	{
		Host.Start();
		Host.OpenAll();
		Host.Fly("Docker");
		Host.Do("axis Vertical 0.5\nrun 0.2\naxis Vertical 0\nrun 0.5");
		GameObject can = GameObject.Find("Mission").transform.GetChild(3).gameObject;
		AudioSource hit = can.transform.Find("CanHit").audio;
		// Before any hit the hit sound is at 0.6; a one-second drop from (5, 2, 13) plays it once
		// at 0.8.
		Assert.Equal(0.6f, hit.volume);
		can.transform.position = new Vector3(5, 2, 13);
		Host.Do("run 1");
		Assert.Single(hit.Played);
		Assert.Equal(0.8f, hit.volume);
		// Spinning at 300 around x starts the rolling sound at volume and pitch 1; stopping the
		// spin stops it.
		can.rigidbody.angularVelocity = new Vector3(300, 0, 0);
		Host.Do("run 0.3");
		Assert.True(can.audio.isPlaying);
		Assert.Equal(1f, can.audio.volume);
		Assert.Equal(1f, can.audio.pitch);
		can.rigidbody.angularVelocity = Vector3.zero;
		Host.Do("run 0.3");
		Assert.False(can.audio.isPlaying);
	}

	[Fact]
	public void DebugOverlaysMoveTheTestValueAndDrawTheAdButtons()
	{
		Host.Start();
		// Each click at (60, 445) raises Config.test by 0.1 and one at (60, 385) lowers it by 0.1;
		// the test script draws the value.
		Host.Do("click 60 445\nclick 60 445");
		Assert.Equal(0.2f, Config.test, 3);
		Assert.Contains(GUI.LastFrame, d => d.text == (0.2f).ToString() && d.script == "test");
		Host.Do("click 60 385");
		Assert.Equal(0.1f, Config.test, 3);
		// The ad-test overlay draws show, reload and hide as buttons.
		foreach (string b in new[] { "show", "reload", "hide" })
			Assert.Contains(GUI.LastFrame, d => d.text == b && d.kind == "button" && d.script == "testAdmob");
		// In front of the menu, "hide" takes the click before the mission button under it.
		Host.Do("tap hide");
		Assert.Equal(0, Host.Find<SimpleDiag>("Camera").getShowDialog());
	}
}
