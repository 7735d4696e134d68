using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void StartUpSetsConfigFromScreenAndSavedSettingsAndBuildsTheMissions()
	{
		Host.Reset();
		Screen.width = 1600;
		Screen.height = 960;
		try {
			PlayerPrefs.SetInt("lefthand", 1);
			PlayerPrefs.SetInt("lowfps", 1);
			PlayerPrefs.SetInt("showSecretMission", 1);
			PlayerPrefs.SetInt("mission1", 1);
			Engine.Load("menu");
			Engine.Frame();
			Assert.Equal(2f, Config.WidthRatio);
			Assert.Equal(2f, Config.HeightRatio);
			Assert.True(Config.leftHand && Config.LOW_FPS && Config.showSecretMission && Config.NOADS && Config.isInitailzed);
			Assert.Equal(18, Config.AllMissions.Count);
			Assert.Equal(new[] { 1, 11, 18, 16, 7, 8, 9, 2, 4, 15, 6, 10, 3, 17, 14, 12, 13, 5 }, Config.AllMissions.ConvertAll(m => m.Id).ToArray());
			// A second visit reads nothing again and rebuilds the same list in place.
			PlayerPrefs.SetInt("lefthand", 0);
			var list = Config.AllMissions;
			Host.Do("key Escape");
			Application.LoadLevel("menu");
			Engine.Run(0.1f);
			Assert.True(Config.leftHand);
			Assert.Same(list, Config.AllMissions);
			Assert.Equal(18, list.Count);
		}
		finally {
			Screen.width = 800;
			Screen.height = 480;
		}
	}
}
