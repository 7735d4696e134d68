/*
 * Plays each mission type end to end, with Host.OpenAll unlocking every mission and Host.FlyTo
 * steering the copter to given points. Each test follows the mission's counters,
 * Config.currentScore and the text Config.winScore, then the end pad lighting through
 * Clignote.isWarning and the stars given on landing by Host.Land. Step 1 means still flying and 2
 * ended, won or failed. Labels joins the texts drawn in the last GUI frame with "|" so Contains
 * can look for any of them.
 */
using UnityEngine;
using Xunit;

public class MissionTests
{
	static string Labels() { string s = ""; foreach (Drawn d in GUI.LastFrame) s += d.text + "|"; return s; }

	[Fact]
	public void FireMissionFillsInTheWaterPutsOutTheFiresAndScoresTheWaterUsed()
	{
		Host.Start();
		Host.OpenAll();
		Host.Fly("Barbecue Fire");
		FillWater bucket = Host.Find<FillWater>("Bucket");
		Assert.True(Host.FlyTo(new Vector3(-20, 1, 0)));
		// Lowering to y -1.5 at x -20 dips the bucket into the water, which starts it filling.
		Assert.True(Host.FlyTo(new Vector3(-20, -1.5f, 0)));
		Assert.True(bucket.filling);
		Host.Do("run 5.5");
		// After 5.5 s of filling the fill gauge is taller than 100 pixels.
		Assert.True(GameObject.Find("FillButton").GetComponent<GUITexture>().pixelInset.height > 100);
		Assert.True(Host.FlyTo(new Vector3(15, 4, 10)));
		Assert.False(bucket.filling);
		// Here Mitraillette empties the bucket; 3 s over the first fire bring its Life to 0 and
		// leave the second at 1.
		Host.Do("button Mitraillette\nrun 3");
		Assert.True(bucket.vidanging);
		FireWater[] fires = GameObject.Find("AllFire").GetComponentsInChildren<FireWater>();
		Assert.Equal(0f, fires[0].Life);
		Assert.Equal(1f, fires[1].Life);
		// The pad stays dark while any fire still has Life.
		Assert.False(Host.Find<Clignote>("PadFin").isWarning);
		Assert.True(Host.FlyTo(new Vector3(15, 4, 16)));
		Host.Do("run 2.5");
		Assert.Equal(0f, fires[1].Life);
		Assert.Contains("Fire is extinguished !", Labels());
		Assert.True(Host.Find<Clignote>("PadFin").isWarning);
		// Water still dropped once the fires are out counts: over 15, two stars.
		Host.Do("run 1\nbutton Mitraillette");
		Assert.False(bucket.vidanging);
		// winScore holds the water used as text; it is read before landing and shown with one
		// decimal on the result.
		float used = float.Parse(Config.winScore);
		Host.Land();
		Assert.Equal(2, Config.Step);
		Assert.InRange(used, 15.1f, 30f);
		Assert.Equal(2, Config.winNbStar);
		Assert.Contains("your Water Use : " + used.ToString("F1"), Labels());
	}

	[Fact]
	public void SaveRobotWalksTheRobotToTheRescueZoneOnceTheFiresAreOut()
	{
		Host.Start();
		Host.OpenAll();
		Host.Fly("Save Robot");
		// Same fire route as in the Barbecue Fire test, but with the robot waiting in the scene.
		Host.FlyTo(new Vector3(-20, -1.5f, 0));
		Host.Do("run 5.5");
		Host.FlyTo(new Vector3(15, 4, 10));
		Host.Do("button Mitraillette\nrun 3");
		Host.FlyTo(new Vector3(15, 4, 16));
		Host.Do("run 2");
		// No extinguished message here; 1.6 more seconds start the robot's walk, and the pad
		// lights only once it stands within 2 of (24, 0.5, 14).
		Assert.DoesNotContain("Fire is extinguished !", Labels());
		Host.Do("run 1.6");
		Assert.Contains("Robot is going to", Labels());
		Assert.Equal("walk", GameObject.Find("Robot").animation.playing);
		Assert.False(Host.Find<Clignote>("PadFin").isWarning);
		Host.Do("run 8");
		Assert.Contains("Robot is safe !", Labels());
		Assert.True(Vector3.Distance(GameObject.Find("Robot").transform.position, new Vector3(24, 0.5f, 14)) < 2);
		Assert.True(Host.Find<Clignote>("PadFin").isWarning);
		Host.Land();
		Assert.Equal(2, Config.Step);
		Assert.True(Config.winNbStar > 0);
	}

	[Fact]
	public void FollowMeAiFliesTheChainShowsTheDistanceAndTheEndLightsThePad()
	{
		Host.Start();
		Host.OpenAll();
		Host.Fly("Follow Me");
		Transform ai = GameObject.Find("AI").transform;
		Vector3 start = ai.position;
		Host.Do("axis Vertical 0.5\nrun 0.5");
		// Half a second of climbing leaves the AI copter where it started.
		Assert.Equal(start, ai.position);
		Clignote pad = Host.Find<Clignote>("PadFin");
		// Capped at 90 seconds of 60 fps frames; each frame steers at the AI until the pad lights.
		for (int i = 0; i < 60 * 90 && !pad.isWarning; i++) {
			Host.Steer(ai.position);
			Engine.Frame();
			// At frame 300 the drawn distance must equal winScore.
			if (i == 300) Assert.Contains("Distance : " + Config.winScore + " m", Labels());
		}
		Assert.True(pad.isWarning);
		Assert.Contains("Nobody can outrun you !", Labels());
		// currentScore keeps the farthest distance seen; winScore is that value with one decimal.
		float farthest = Config.currentScore;
		Assert.InRange(farthest, 0.3f, 1f);
		Assert.Equal(farthest.ToString("F1"), Config.winScore);
		Host.Land();
		Assert.Equal(2, Config.Step);
		// Stars: up to 1.1 gives 3, up to 1.6 gives 2, beyond gives 1; 0.8 gives 3.
		Assert.Equal(farthest <= 1.1f ? 3 : (farthest <= 1.6f ? 2 : 1), Config.winNbStar);
	}

	[Fact]
	public void FollowMeLeftBehindFailsAsDistanced()
	{
		Host.Start();
		Host.OpenAll();
		Host.Fly("Follow Me 2");
		Host.Do("axis Vertical 0.5\nrun 0.3\naxis Vertical 0");
		while (float.Parse(Config.winScore) < 1.4f) Engine.Frame();
		Engine.Frame();
		Assert.Equal(1, Config.Step);
		Assert.Contains(GUI.LastFrame, d => d.text.StartsWith("Distance : ") && d.color.r == 0.9f && d.color.g == 0.46f);
		// Two seconds later the mission has failed.
		Host.Do("run 2");
		Assert.Equal(2, Config.Step);
		Host.Do("run 0.5");
		Assert.Contains("You have been distanced", Labels());
		Assert.Contains("Mission  Failed", Labels());
	}
}

public class CandleAndDockerTests
{
	static string Labels() { string s = ""; foreach (Drawn d in GUI.LastFrame) s += d.text + "|"; return s; }

	[Fact]
	public void CandlesGoOutOnceEachUnderTheCopterAndAllOutLightsThePad()
	{
		Host.Start();
		Host.OpenAll();
		Host.Fly("Candles");
		Host.FlyTo(new Vector3(-14, 1, 0));
		// The leg to (-14, 1, 12) puts no candle out; the next leg to (-2, 1, 12) passes three.
		Host.FlyTo(new Vector3(-14, 1, 12));
		Assert.Equal(0f, Config.currentScore);
		Host.FlyTo(new Vector3(-2, 1, 12));
		Assert.Equal(3f, Config.currentScore);
		Assert.Contains("Candle : 3 / 6", Labels());
		Assert.False(GameObject.Find("Mission").transform.Find("Candle1/Flame").gameObject.activeSelf);
		// Back over a candle already out: it counts once.
		Host.FlyTo(new Vector3(-10, 1, 12));
		Assert.Equal(3f, Config.currentScore);
		Assert.False(Host.Find<Clignote>("PadFin").isWarning);
		// A wait before the last three: over 21 seconds, two stars.
		Host.Do("run 8");
		Host.FlyTo(new Vector3(12, 1, 12));
		Assert.Equal(6f, Config.currentScore);
		Assert.Contains("The Candles are extinguished !", Labels());
		Assert.True(Host.Find<Clignote>("PadFin").isWarning);
		// winScore is the elapsed time; more than 21 seconds gives two stars.
		float time = float.Parse(Config.winScore);
		Host.Land();
		Assert.Equal(2, Config.Step);
		Assert.InRange(time, 21.1f, 30f);
		Assert.Equal(2, Config.winNbStar);
		Assert.Contains("your Time : " + time.ToString("F1") + " sec", Labels());
	}

	[Fact]
	public void MagnetCarriesCansToTheTrashCountsEachOnceAndScoresTheBestLoad()
	{
		Host.Start();
		Host.OpenAll();
		Host.Fly("Docker");
		CanMagnet[] cans = GameObject.Find("Mission").GetComponentsInChildren<CanMagnet>();
		// Down onto the first can: it hangs from the magnet; the action button lets it go.
		Host.FlyTo(new Vector3(3, 4, 5));
		Host.FlyTo(new Vector3(3, 2.4f, 5), 0.2f, 5);
		Assert.True(cans[0].isConnect);
		Host.FlyTo(new Vector3(3, 4, 5));
		Assert.True(cans[0].transform.position.y > 1);
		// Mitraillette lets the hanging can go, and it falls below 0.5 within a second.
		Host.Do("button Mitraillette\nrun 1");
		Assert.False(cans[0].isConnect);
		Assert.True(cans[0].transform.position.y < 0.5f);

		Host.FlyTo(new Vector3(3, 2.4f, 5), 0.2f, 5);
		Host.FlyTo(new Vector3(3, 4, 5));
		// Over the trash at (10, 3, 10) the can drops in; currentScore counts cans in the trash
		// and winScore the largest load.
		Host.FlyTo(new Vector3(10, 3, 10));
		Assert.True(cans[0].isInTrash);
		Assert.False(cans[0].isConnect);
		Assert.Equal(1f, Config.currentScore);
		Assert.Equal("1", Config.winScore);
		// Two in one load: the best load is 2.
		Host.FlyTo(new Vector3(-3, 4, 5));
		Host.FlyTo(new Vector3(-3, 2.4f, 5), 0.2f, 5);
		Host.FlyTo(new Vector3(0, 4, 9));
		Host.FlyTo(new Vector3(0, 2.4f, 9), 0.2f, 5);
		Assert.True(cans[1].isConnect && cans[2].isConnect);
		Host.FlyTo(new Vector3(0, 4, 9));
		// The pad stays dark while a can is still out of the trash.
		Assert.False(Host.Find<Clignote>("PadFin").isWarning);
		Host.FlyTo(new Vector3(10, 3, 10));
		Assert.Equal(3f, Config.currentScore);
		Assert.Equal("2", Config.winScore);
		Assert.Contains("All Cans are in the", Labels());
		Assert.True(Host.Find<Clignote>("PadFin").isWarning);
		Assert.Equal(2, Config.winNbStar);
		Host.Land();
		Assert.Equal(2, Config.Step);
		Assert.Contains("your Simultaneous : 2", Labels());
	}

	[Fact]
	public void CanDroppedInWaterSinksRisesToTheSurfaceAndFloats()
	{
		Host.Start();
		Host.OpenAll();
		Host.Fly("After party");
		CanMagnet can = GameObject.Find("Mission").GetComponentsInChildren<CanMagnet>()[1];
		Host.FlyTo(new Vector3(-3, 4, 5));
		Host.FlyTo(new Vector3(-3, 2.4f, 5), 0.2f, 5);
		Host.FlyTo(new Vector3(-20, 3, 0));
		Host.Do("button Mitraillette");
		float lowest = 0;
		// Tracks the can's lowest point over 120 frames, two seconds at 60 fps.
		for (int i = 0; i < 120; i++) { Engine.Frame(); lowest = Mathf.Min(lowest, can.transform.position.y); }
		Assert.True(can.isInWatter);
		Assert.InRange(lowest, -5f, -3.3f);
		Host.Do("run 3");
		Assert.Equal(-3f, can.transform.position.y, 1);
		// Once back at -3 its Y position is frozen, so it floats there.
		Assert.Equal(RigidbodyConstraints.FreezePositionY, can.rigidbody.constraints);
		Host.Do("run 2");
		Assert.Equal(-3f, can.transform.position.y, 1);
	}

	[Fact]
	public void HittingTheRobotFailsTheMission()
	{
		Host.Start();
		Host.OpenAll();
		Host.Fly("Save Robot");
		Host.FlyTo(new Vector3(17, 1, 0));
		// A half-second strafe pushes the copter into the robot, which turns non-kinematic; the
		// step stays 1 until about 1.6 s later.
		Host.Do("axis Horizontal 0.5\nrun 1\naxis Horizontal 0\nrun 1");
		Assert.Equal(1, Config.Step);
		Assert.False(GameObject.Find("Robot").rigidbody.isKinematic);
		Host.Do("run 0.6\nrun 1");
		Assert.Equal(2, Config.Step);
		Assert.Contains("You have hit the Robot", Labels());
		Assert.Contains("Mission  Failed", Labels());
	}
}
