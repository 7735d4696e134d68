using UnityEngine;
using Xunit;

public class FlightTests
{
	[Fact]
	public void LandingOnTheLitPadWinsSavesTheStarsAndShowsTheResultBox()
	{
		Host.Start();
		Host.Fly("FreeFlight");
		Assert.Equal(5, Config.Step);
		Host.Do("axis Vertical 1\nrun 0.6\naxis Vertical 0\naxis Vertical2 1\nrun 2\naxis Vertical2 0\nrun 1.5\naxis Vertical -1\nrun 2\nrun 3");
		Assert.Equal(2, Config.Step);
		Assert.Equal(3, Config.winNbStar);
		Assert.Equal(3, PlayerPrefs.GetInt("mission_1"));
		string screen = Host.Screen();
		Assert.Contains("\"Mission  Completed !\"", screen);
		Assert.Contains("\"your Time : " + Config.winScore + " sec\"", screen);
		Assert.Contains("[RestartBT]", screen);
		Assert.Equal(0, PlayerPrefs.GetInt("lowfps", -1));
	}
}
