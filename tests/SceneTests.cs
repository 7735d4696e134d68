using UnityEngine;
using Xunit;

public class SceneTests
{
	[Fact]
	public void EveryMissionSceneLoadsAndRunsWithoutAnError()
	{
		string[] scoreLine = { null, "Water Use : ", "Distance : ", "Time : ", "Train Damage : ", "Candle : 0 / 6", "Simultaneous : ", "Distance : ", "Nb Rocket : ", "Collision Map : " };
		Host.Start();
		for (int i = 0; i < Config.AllMissions.Count; i++) {
			Host.Find<Menu>("Camera").launchMission(i);
			Host.Do("run 0.2\nkey Escape\nrun 2.5\naxis Vertical 1\nrun 1\naxis Vertical 0\nrun 1");
			Assert.Equal(Config.AllMissions[i].Scene, Application.loadedLevelName);
			Assert.Equal(1, Config.Step);
			string line = scoreLine[Config.AllMissions[i].Type];
			if (line != null) Assert.Contains(GUI.LastFrame, d => d.script == "Write" && d.text.StartsWith(line));
			Host.Do("key Escape\nrun 0.5\ntap MenuBT\nrun 0.2");
			Assert.Equal("menu", Application.loadedLevelName);
		}
		Assert.DoesNotContain(Engine.Logs, l => l.StartsWith("Exception") || l.StartsWith("Error"));
	}
}
