/*
 * Covers the menu scene: start-up reading of screen size and saved settings, mission briefings,
 * locked and secret notices, the controls and credits dialogs, label press handling, the no-ads
 * purchase and the Android ad and share calls. Host.Screen returns the drawn GUI as text, so
 * checks match quoted labels, bracketed names and texture paths. SimpleDiag.getShowDialog reports
 * the open dialog as these tests see it: 0 none, 1 the locked notice, 2 a mission's briefing, 3
 * controls and 4 the secret notice.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void StartUpSetsConfigFromScreenAndSavedSettingsAndBuildsTheMissions()
	{
		Host.Start();
		// Twice the 800 by 480 size restored below, so the ratios come out as 1600 / 800 = 2 and
		// 960 / 480 = 2.
		Screen.width = 1600;
		Screen.height = 960;
		try {
			PlayerPrefs.SetInt("lefthand", 1);
			PlayerPrefs.SetInt("lowfps", 1);
			PlayerPrefs.SetInt("showSecretMission", 1);
			// mission1 at 1 is the key that turns NOADS on, the same one a purchase writes.
			PlayerPrefs.SetInt("mission1", 1);
			// restart reruns start-up, so the prefs set above are read in.
			Host.Do("restart");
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

public class MenuDialogTests
{
	/// <summary>
	/// Counts occurrences: n matches split the text into n + 1 pieces, so "a|b|" split on "|" gives
	/// 3 pieces and a count of 2.
	/// </summary>
	static int Count(string text, string part) { return text.Split(part).Length - 1; }

	[Fact]
	public void BriefingShowsTheMissionItsSavedStarsAndRulesAndGoLaunchesIt()
	{
		Host.Start();
		PlayerPrefs.SetInt("mission_1", 2);
		Host.Do("tap FreeFlight");
		string screen = Host.Screen();
		Assert.Contains("label \"FreeFlight\" [MissionLabel]", screen);
		Assert.Contains("\"Tutorial and Free-Flight mission\"", screen);
		Assert.Contains("texture mission/m1 ", screen);
		Assert.Contains("label \"1\" [SelectLabel]", screen);
		// Two lit stars for the saved result plus six more lit ones elsewhere on the briefing, and
		// one unlit star for the missing third.
		Assert.Equal(2 + 6, Count(screen, "texture img/staron "));
		Assert.Equal(1, Count(screen, "texture img/staroff "));
		Assert.Contains("\": Time <= 20 sec\"", screen);
		Assert.Contains("\": Time <= 45 sec\"", screen);
		Host.Do("tap RetourBT");
		Assert.Equal(0, Host.Find<SimpleDiag>("Camera").getShowDialog());

		// Opening every mission lets the later briefings show their own rules instead of the
		// locked notice.
		foreach (OneMission m in Config.AllMissions) PlayerPrefs.SetInt("mission_" + m.Id, 1);
		Host.Do("tap Truck Landing");
		Assert.Contains("\": Landing Backwards\"", Host.Screen());
		Host.Do("tap RetourBT\ntap Escort Train");
		Assert.Contains("\": Don't use MachineGun\"", Host.Screen());
		Host.Do("tap RetourBT\ntap Long Rings");
		Assert.Contains("\": Use all 3Stars Rings\"", Host.Screen());
		Host.Do("tap Go !\nrun 0.1");
		Assert.Equal("CheckpointHard", Application.loadedLevelName);
		// Long Rings has Id 12 and sits at index 15 of the fixed order, so nbMISSION is 15 + 1 =
		// 16; launching starts the intro at step 4.
		Assert.Equal(12, Config.currentMISSION.Id);
		Assert.Equal(16, Config.nbMISSION);
		Assert.Equal(4, Config.Step);
	}

	[Fact]
	public void LockedAndSecretMissionsShowTheirNoticesUntilOpened()
	{
		Host.Start();
		Host.Do("tap Save Robot");
		// Before the free flight is won, Save Robot opens only the locked notice.
		Assert.Equal(1, Host.Find<SimpleDiag>("Camera").getShowDialog());
		Assert.Contains("\"You cannot start\"", Host.Screen());
		Host.Do("tap RetourBT\ntap Escort Train 2");
		Assert.Equal(4, Host.Find<SimpleDiag>("Camera").getShowDialog());
		Assert.Contains("\"Find the inside secret coin\"", Host.Screen());
		Host.Do("tap RetourBT");
		Assert.Equal(0, Host.Find<SimpleDiag>("Camera").getShowDialog());
		// The free flight won opens every mission but the secret one.
		Host.Fly("FreeFlight");
		Host.Land();
		Host.Do("tap MenuBT\nrun 1\ntap Save Robot");
		Assert.Equal(2, Host.Find<SimpleDiag>("Camera").getShowDialog());
		Host.Do("tap RetourBT\ntap Escort Train 2");
		Assert.Equal(4, Host.Find<SimpleDiag>("Camera").getShowDialog());
	}

	[Fact]
	public void ControlsStepThroughThePadModesAndTheLeftHandedToggleIsSavedAndReadBack()
	{
		Host.Start();
		Host.Do("tap MenuControls");
		Assert.Equal(3, Host.Find<SimpleDiag>("Camera").getShowDialog());
		Assert.Contains("\"Real Control\"", Host.Screen());
		// Each tap on the toggle writes lefthand at once, as 1 or 0, without waiting for OK.
		Assert.Contains("toggle(off) \"Left-Handed Mode\"", Host.Screen());
		Host.Do("tap Left-Handed Mode");
		Assert.True(Config.leftHand);
		Assert.Equal(1, PlayerPrefs.GetInt("lefthand"));
		Host.Do("tap Left-Handed Mode");
		Assert.False(Config.leftHand);
		Assert.Equal(0, PlayerPrefs.GetInt("lefthand"));
		Host.Do("tap Left-Handed Mode\ntap OK");
		Assert.Equal(0, Host.Find<SimpleDiag>("Camera").getShowDialog());
		// Each OK and reopen shows the next pad mode: Real, then Tilt, then Easy.
		Host.Do("tap MenuControls");
		Assert.Contains("\"Tilt Control\"", Host.Screen());
		Host.Do("tap OK\ntap MenuControls");
		Assert.Contains("\"Easy Control\"", Host.Screen());

		// After a restart the left-handed setting is read back, while the mode shows Real again.
		Host.Do("restart");
		Assert.True(Config.leftHand);
		Host.Do("tap MenuControls");
		Assert.Contains("\"Real Control\"", Host.Screen());
		Assert.Contains("toggle(on) \"Left-Handed Mode\"", Host.Screen());
	}

	static float LabelY(string text)
	{
		// NaN when the label was not drawn in the last frame, so any range check on it then fails.
		foreach (Drawn d in GUI.LastFrame) if (d.text == text) return d.rect.y;
		return float.NaN;
	}

	[Fact]
	public void CreditsScrollByThemselvesFollowTheMouseAndTheFingerAndCloseWithBack()
	{
		Host.Start();
		Host.Do("tap MenuCredits\nrun 1");
		Assert.True(Host.Find<CreditText>("Camera").enabled);
		float y1 = LabelY("Helidroid 3  -  part 1");
		Host.Do("run 1");
		float y2 = LabelY("Helidroid 3  -  part 1");
		// One second of scrolling on its own moves the text up by 30 to 38 pixels.
		Assert.InRange(y1 - y2, 30f, 38f);
		// Dragged up by 20 pixels over a frame: the text follows at 20 * 60 * dt.
		Host.Do("mouse down 400 200\nmouse move 400 220");
		float y3 = LabelY("Helidroid 3  -  part 1");
		Host.Do("mouse up 400 220");
		// With one frame at 60 fps, 20 * 60 * (1 / 60) = 20 pixels, hence the 19 to 21 range.
		Assert.InRange(y2 - y3, 19f, 21f);
		Host.Do("tap RetourBT");
		Assert.False(Host.Find<CreditText>("Camera").enabled);
		Assert.Contains("\"FreeFlight\"", Host.Screen());

		Host.Start(android: true);
		// On Android a touch on the credits label opens them; a 40-pixel finger move over one
		// frame then moves the text 39 to 42 pixels.
		Host.Do("touch 1 Began 400 48\nrun 0.017\ntouch 1 Ended 400 48\nrun 0.1");
		float a = LabelY("Helidroid 3  -  part 1");
		Host.Do("touch 1 Began 400 200\nrun 0.017\ntouch 1 Moved 400 240\nrun 0.017");
		float b = LabelY("Helidroid 3  -  part 1");
		Assert.InRange(a - b, 39f, 42f);
	}

	[Fact]
	public void MenuLabelsAnswerPressReleaseAndSlideOffByMouseAndTouch()
	{
		Host.Start();
		MenuText credits = Host.Find<MenuText>("MenuCredits");
		Host.Do("mouse down 400 48");
		// Status as observed: 1 while pressed, 3 after a release on the label, which acts, and 4
		// once the pointer leaves it, which does not act.
		Assert.Equal(1, credits.Status);
		Host.Do("mouse up 400 300");
		Assert.Equal(4, credits.Status);
		Assert.False(Host.Find<CreditText>("Camera").enabled);
		Host.Do("mouse down 400 48\nmouse up 400 48");
		Assert.Equal(3, credits.Status);
		Assert.True(Host.Find<CreditText>("Camera").enabled);

		Host.Start(android: true);
		MenuText controls = Host.Find<MenuText>("MenuControls");
		Host.Do("touch 2 Began 160 48\nrun 0.017");
		Assert.Equal(1, controls.Status);
		Host.Do("touch 2 Moved 160 300\nrun 0.017");
		Assert.Equal(4, controls.Status);
		// Sliding off and then lifting back on the label gives 0, not 3, and opens nothing.
		Host.Do("touch 2 Ended 160 48\nrun 0.017");
		Assert.Equal(0, controls.Status);
		// Finger id 4 shows that any touch id is followed.
		Host.Do("touch 4 Began 160 48\nrun 0.017\ntouch 4 Ended 160 300\nrun 0.017");
		Assert.Equal(4, controls.Status);
		Assert.Equal(0, Host.Find<SimpleDiag>("Camera").getShowDialog());
		Host.Do("touch 3 Began 160 48\nrun 0.017\ntouch 3 Ended 160 48\nrun 0.017");
		Assert.Equal(3, Host.Find<SimpleDiag>("Camera").getShowDialog());
	}

	[Fact]
	public void NoAdsPurchaseEndsUnpaidUnlessATestHandsAPurchase()
	{
		Host.Start();
		Host.Do("tap MenuNoAds");
		// With no purchase handed in, the store reports failure and nothing is saved.
		Assert.Contains("label \"Purchase Failed...\"", Host.Screen());
		Assert.False(Config.NOADS);
		Assert.False(PlayerPrefs.HasKey("mission1"));

		GoogleIAB.HandPurchaseForTest("mission1");
		Menu before = Host.Find<Menu>("Camera");
		Host.Do("tap MenuNoAds\nrun 0.1");
		Assert.True(Config.NOADS);
		Assert.Equal(1, PlayerPrefs.GetInt("mission1"));
		// A successful purchase reloads the menu, so a new Menu component is found.
		Assert.NotSame(before, Host.Find<Menu>("Camera"));
		// The store keeps the purchase: in a later run it is restored, not bought again.
		Host.Do("restart\nmouse down 640 48\nmouse up 640 48");
		Assert.Contains("label \"Thank you very much !\"", Host.Screen());
	}

	[Fact]
	public void AdsAndShareCallTheirJavaObjectsOnAndroidAndOnlyLogElsewhere()
	{
		Host.Start(android: true);
		// On Android, start-up constructs the ad and share Java objects and shows the banner.
		Assert.Contains("com.teldelin.admobhover.admobhover.<init>", AndroidJavaObject.Calls);
		Assert.Contains("com.heuer.twitterunity.twitterunity.<init>", AndroidJavaObject.Calls);
		Assert.Contains("com.teldelin.admobhover.admobhover.showAd()", AndroidJavaObject.Calls);
		// Launching a mission hides and reloads the banner; the interstitial shows only once back
		// at the menu.
		Host.Do("tap FreeFlight\ntap Go !\nrun 0.1");
		Assert.Contains("com.teldelin.admobhover.admobhover.hideAd()", AndroidJavaObject.Calls);
		Assert.Contains("com.teldelin.admobhover.admobhover.reloadAd()", AndroidJavaObject.Calls);
		Assert.DoesNotContain("com.teldelin.admobhover.admobhover.showInterstitial()", AndroidJavaObject.Calls);
		Application.LoadLevel("menu");
		Host.Do("run 0.1");
		Assert.Contains("com.teldelin.admobhover.admobhover.showInterstitial()", AndroidJavaObject.Calls);
		Host.Find<TwitterController>("Camera").postFeed("score");
		Assert.Contains("com.heuer.twitterunity.twitterunity.postFeed(score)", AndroidJavaObject.Calls);

		// Off Android no Java object is touched; with Config.DEBUG the same start-up only writes
		// log lines.
		Host.Start();
		Assert.Empty(AndroidJavaObject.Calls);
		Assert.Empty(Engine.Logs);
		Config.DEBUG = true;
		Application.LoadLevel("menu");
		Host.Do("run 0.1");
		Assert.Empty(AndroidJavaObject.Calls);
		Assert.Contains("initAdmob", Engine.Logs);
		Assert.Contains("showAdmob", Engine.Logs);
		Assert.Contains("initTwitter", Engine.Logs);
	}
}
