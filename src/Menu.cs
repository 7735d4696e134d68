using UnityEngine;

/// <summary>
/// Start of the program, on "Camera" in scene "menu": sets Config up once a run, builds the missions,
/// lists them and opens the SimpleDiag dialogs, and answers its own MenuText entries (controls help,
/// credits, no-ads purchase).
/// </summary>
public class Menu : MonoBehaviour {

	private GUISkin guiskin;
	private SimpleDiag mySimpleDiag;
	private RetourButton myRetourButton;
	private CreditText myCreditText;
	private Iap myIap;
	private AdmobController myAdmob;
	private MenuText textControls;
	private MenuText textCredits;
	private MenuText textNoAds;
	private AudioSource audioClic;
	private bool showCredits;

	void Start () {
		if (!Config.isInitailzed) {
			Config.WidthRatio = Screen.width / Config.FictifWidth;
			Config.HeightRatio = Screen.height / Config.FictifHeight;
			Config.HeightRealRatio = Screen.height / Config.FictifHeight;
			Config.leftHand = PlayerPrefs.GetInt("lefthand", 0) == 1;
			Config.LOW_FPS = PlayerPrefs.GetInt("lowfps", 0) == 1;
			Config.showSecretMission = PlayerPrefs.GetInt("showSecretMission", 0) == 1;
			Config.NOADS = PlayerPrefs.GetInt("mission1", 0) == 1;
			Config.isInitailzed = true;
		}
		InitMissions.setAllMissions();

		guiskin = (GUISkin)Resources.Load("MainGui");
		mySimpleDiag = (SimpleDiag)GetComponent(typeof(SimpleDiag));
		myRetourButton = (RetourButton)GetComponent(typeof(RetourButton));
		myCreditText = (CreditText)GetComponent(typeof(CreditText));
		myIap = (Iap)GetComponent(typeof(Iap));
		myAdmob = (AdmobController)GetComponent(typeof(AdmobController));
		textControls = (MenuText)GameObject.Find("MenuControls").GetComponent(typeof(MenuText));
		textCredits = (MenuText)GameObject.Find("MenuCredits").GetComponent(typeof(MenuText));
		textNoAds = (MenuText)GameObject.Find("MenuNoAds").GetComponent(typeof(MenuText));
		audioClic = GameObject.Find("ClicButton").audio;
		myCreditText.enabled = false;
		showCredits = false;

		// Without NOADS the banner shows, and coming back from a mission the interstitial too.
		if (!Config.NOADS) {
			myAdmob.showAd();
			if (Config.comeFromOpengl) {
				myAdmob.showInterstitial();
			}
		}
		Config.comeFromOpengl = false;
	}

	void Update () {
		if (myIap.haveToRestart) {
			myIap.haveToRestart = false;
			Application.LoadLevel("menu");
		}
		// The entries wait while a dialog or the credits cover the menu.
		if (mySimpleDiag.getShowDialog() != 0 || showCredits) {
			return;
		}
		textControls.UpdateMe();
		textCredits.UpdateMe();
		textNoAds.UpdateMe();
		if (textControls.Status == 3) {
			audioClic.Play();
			Config.Pad = (Config.Pad + 1) % 3;
			mySimpleDiag.showDialog(3);
		}
		else if (textCredits.Status == 3) {
			audioClic.Play();
			showCredits = true;
			myCreditText.enabled = true;
			myRetourButton.showButton = true;
		}
		else if (textNoAds.Status == 3) {
			audioClic.Play();
			myIap.Launch();
		}
	}

	void OnGUI () {
		if (mySimpleDiag.getShowDialog() != 0 || showCredits) {
			return;
		}
		GUI.skin = guiskin;
		GUI.depth = 2;
		float width = 120 * Config.WidthRatio;
		float height = 50 * Config.HeightRealRatio;
		GUI.skin.GetStyle("LongBT").fontSize = Mathf.RoundToInt(14 * Config.WidthRatio);
		for (int i = 0; i < Config.AllMissions.Count; i++) {
			Rect r = new Rect((10 + (i % 6) * 130) * Config.WidthRatio, (130 + (i / 6) * 60) * Config.HeightRealRatio, width, height);
			if (GUI.Button(r, Config.AllMissions[i].line1, "LongBT")) {
				audioClic.Play();
				openMission(i);
			}
		}
		if (!myIap.Msg.Equals(string.Empty)) {
			GUI.Label(new Rect(0, 330 * Config.HeightRealRatio, Screen.width, 30 * Config.HeightRealRatio), myIap.Msg, "GameLabel3");
		}
	}

	/// <summary>
	/// The last mission is the secret one, shut until the coin is found; any other after the first
	/// needs a saved star on the first, the tutorial's free flight.
	/// </summary>
	private void openMission (int i) {
		int last = Config.AllMissions.Count - 1;
		if (i == last && !Config.showSecretMission) {
			mySimpleDiag.showDialog(4);
		}
		else if (i > 0 && i != last && PlayerPrefs.GetInt("mission_" + Config.AllMissions[0].Id, 0) == 0) {
			mySimpleDiag.showDialog(1);
		}
		else {
			mySimpleDiag.currentMission = i;
			mySimpleDiag.showDialog(2);
		}
	}

	public void retourSimpleDiag () {
		audioClic.Play();
		mySimpleDiag.showDialog(0);
	}

	public void retourBT () {
		audioClic.Play();
		showCredits = false;
		myCreditText.enabled = false;
	}

	public void launchMission (int i) {
		audioClic.Play();
		Config.currentMISSION = Config.AllMissions[i];
		Config.nbMISSION = i + 1;
		Config.showIntro = true;
		if (!Config.NOADS) {
			myAdmob.hideAd();
		}
		Application.LoadLevel(Config.currentMISSION.Scene);
	}
}
