/*
 * Draws on-screen text: a timed centred message with an optional second line, a brief camera-mode
 * label, a pause banner and a progress readout for each mission type. Callers set the content
 * through ecrire, ecrireCameraMode, ecrirePause, clearPause, changeTextFin and the public
 * failed-explanation fields. Update counts the message and camera-label timers down to zero, and
 * OnGUI renders whatever is still active. Awake must run before Start, because Start places the
 * labels from the pause and camera button insets that Awake looks up. The text styles come from
 * the MainGui skin in Resources, and their font sizes are rewritten before each draw because
 * labels share the styles.
 */
using UnityEngine;

public class Write : MonoBehaviour {

	private GUISkin guiskin; 
	private	int sizeTitre;
	private string currentMsg;
	private string currentMsg2;
	/// <summary>
	/// Seconds left for the current message; a non-zero value means OnGUI draws it, and the
	/// countdown freezes while paused.
	/// </summary>
	private float delta;
	/// <summary>
	/// Seconds left for the camera-mode label, set to 1.2 by ecrireCameraMode.
	/// </summary>
	private float deltaCam;
	/// <summary>
	/// Full duration of the current message, used to time its fade-in.
	/// </summary>
	private float initDelay;
	string currentType;
	string cameraModeStr;
	/// <summary>
	/// Top y of the first message line, chosen by the message type.
	/// </summary>
	private float currentPos;
	private bool secondline;
	private Color currentColor;
	private bool isPause;
	

	private int sizeTitreLabelStar;
	private int sizeTitreLabelStar2;
	private Rect labelRectStar;
	private Rect labelRectStar2;

	private Rect labelRectCam;
	private Rect labelRectCam2;
	private bool labelCam1or2; // true -> 2

	private bool isFin;

	private GUITexture guiPause;
	private GUITexture guiCam;

	public bool hasFailedExplication;
	public string failedExplication = string.Empty;
	
	void Awake () {
		guiskin = Resources.Load ("MainGui") as GUISkin;
		guiPause = GameObject.Find ("PauseButton").GetComponent (typeof(GUITexture)) as GUITexture;
		guiCam = GameObject.Find ("CameraButton").GetComponent (typeof(GUITexture)) as GUITexture;
		isFin = false;
		colorOut = new Color (0.1f, 0.1f, 0.1f);
		hasFailedExplication = false;
		cameraModeStr = "Follow";
	}

	void Start(){
		delta = 0;
		deltaCam = 0;
		isPause = false;
		
		sizeTitreLabelStar = Mathf.RoundToInt (16 * Config.WidthRatio);
		sizeTitreLabelStar2 = Mathf.RoundToInt (12 * Config.WidthRatio);
		
		// GUITexture insets count y from the screen bottom while GUI rectangles count from the
		// top, so Screen.height - pixelInset.y converts the pause button's y. The progress labels
		// start 15 scaled units below that edge, and the second sits 1.5 font heights under the
		// first.
		labelRectStar = new Rect (10 * Config.WidthRatio, 15 * Config.HeightRatio + (Screen.height -  guiPause.pixelInset.y), Screen.width / 4, sizeTitreLabelStar);
		labelRectStar2 = new Rect (10 * Config.WidthRatio, sizeTitreLabelStar * 1.5f + 15 * Config.HeightRatio + (Screen.height -  guiPause.pixelInset.y), Screen.width / 4, sizeTitreLabelStar2);

		// The left-handed layout moves both progress labels to the right edge, a quarter of the
		// screen wide with a 10-unit margin; OnGUI right-aligns their text to match.
		if (Config.leftHand) {
			labelRectStar = new Rect (Screen.width - Screen.width / 4 - 10 * Config.WidthRatio, 15 * Config.HeightRatio + (Screen.height -  guiPause.pixelInset.y), Screen.width / 4, sizeTitreLabelStar);
			labelRectStar2 = new Rect (Screen.width - Screen.width / 4 - 10 * Config.WidthRatio, sizeTitreLabelStar * 1.5f + 15 * Config.HeightRatio + (Screen.height -  guiPause.pixelInset.y), Screen.width / 4, sizeTitreLabelStar2);
		}

		// Camera-mode labels sit left of the camera button and are vertically centred on it. The
		// second one is offset farther left, by 12 small font sizes instead of 9, and
		// ecrireCameraMode's flag picks between them.
		labelRectCam = new Rect (guiCam.pixelInset.x - sizeTitreLabelStar2 * 9, Screen.height - guiCam.pixelInset.y - guiCam.pixelInset.height / 2 - sizeTitreLabelStar2/2f, 100, sizeTitreLabelStar2);	
		labelRectCam2 = new Rect (guiCam.pixelInset.x - sizeTitreLabelStar2 * 12, Screen.height - guiCam.pixelInset.y - guiCam.pixelInset.height / 2 - sizeTitreLabelStar2/2f, 100, sizeTitreLabelStar2);		

	}

	void Update () {
		// The message timer stops while paused, so after clearPause a message resumes with its
		// remaining time; the camera-label timer keeps running.
		if (delta != 0 && !isPause) {
			delta -= Time.deltaTime;
			if (delta < 0)
				delta = 0;
		}

		if (deltaCam != 0) {
			deltaCam -= Time.deltaTime;
			if (deltaCam < 0)
				deltaCam = 0;
		}
	}


	/// <summary>
	/// Zeroing the timer hides the message at once and lets the camera-mode label show again.
	/// </summary>
	public void Clear(){
		delta = 0;
	}

	public void clearPause(){
		isPause = false;
	}

	public void ecrirePause(){
		isPause = true;
	}

	/// <summary>
	/// Starts a message that lasts delay seconds and replaces any current one; an empty msg is
	/// ignored and leaves the current message as it is. Type 0 or 2 uses the large GameLabel at 40
	/// scaled units, placed at an eighth of the screen height or at half its font size. Type 1 uses
	/// the outlined GameLabel2 at 30 units near the top, and any other type keeps the previous
	/// style. Colour 0 gives red, 1 green, and anything else white.
	/// </summary>
	public void ecrire(string msg, string msg2 ,float delay, int type, int color){
		if (msg.Equals (string.Empty))
			return;

		delta = delay;
		initDelay = delay;
		currentMsg = msg;
		currentMsg2 = msg2;
		// Only type 1 turns outlining on, which also turns off the fade in OnGUI.
		outline = false;
		
		if (type == 0) { // Titre en Blanc, Gros
			currentType = "GameLabel";
			sizeTitre = Mathf.RoundToInt (40 * Config.WidthRatio);
			currentPos = Screen.height/8f;
		} else if (type == 1){ // Titre en Noir, Moins Gros
			currentType = "GameLabel2";
			sizeTitre = Mathf.RoundToInt (30 * Config.WidthRatio);
			currentPos = 30 * Config.HeightRatio;
			outline = true;
		} else if (type == 2){ // Titre en Blanc, Gros
			currentType = "GameLabel";
			sizeTitre = Mathf.RoundToInt (40 * Config.WidthRatio);
			currentPos = sizeTitre/2;
			
		}


		if (!msg2.Equals (string.Empty)) {
			secondline = true;
		} else {
			secondline = false;
		}
		
		if (color == 0) // rouge
			currentColor = new Color (0.9019607843f, 0.1803921569f, 0.1803921569f);
		else if (color == 1) // vert
			currentColor = new Color (0.1803921569f, 0.862745098f, 0.1803921569f);
		else
			currentColor = new Color (1f, 1f, 1f);

	}

	/// <summary>
	/// After this call, the distance mission readout shows only the winning distance, in white.
	/// </summary>
	public void changeTextFin(){
		isFin = true;
	}


	/// <summary>
	/// Shows msg next to the camera button for 1.2 seconds; rect1or2 true picks the farther-left
	/// rectangle.
	/// </summary>
	public void ecrireCameraMode(string msg, bool rect1or2){
		deltaCam = 1.2f;
		cameraModeStr = msg;
		labelCam1or2 = rect1or2;
	}


	/// <summary>
	/// Dark grey outline colour used for outlined text.
	/// </summary>
	private Color colorOut;
	private bool outline ;

	void OnGUI(){
		GUI.skin = guiskin;
		GUI.depth = 1;

		// While paused, the pause banner replaces all other text, including the progress readout.
		if (isPause) {
			int tmpSize = Mathf.RoundToInt (40 * Config.WidthRatio);
			GUI.skin.GetStyle ("GameLabel").fontSize =  tmpSize;
			GUI.skin.GetStyle ("GameLabel").normal.textColor = new Color (0.9019607843f, 0.1803921569f, 0.1803921569f);
			GUI.Label (new Rect (0, tmpSize/2, Screen.width, tmpSize), "Pause : Mission " + Config.nbMISSION, "GameLabel");
			return;
		}

		// The camera-mode label is drawn only while no message is showing.
		if (deltaCam != 0 && delta == 0) {
			GUI.skin.GetStyle ("GameLabel3").fontSize = sizeTitreLabelStar2;
			if (!labelCam1or2)
				GUI.Label (labelRectCam, cameraModeStr, "GameLabel3");
			else
				GUI.Label (labelRectCam2, cameraModeStr, "GameLabel3");
		}

		if (delta != 0) { // on affiche le textea

			bool lowfps = Config.LOW_FPS;

			// Non-outlined messages fade in over the first 0.5 s and out over the last 0.5 s: for
			// a 3.5 s message, alpha is 0.5 at 0.25 s elapsed and 0.4 with 0.2 s left. The
			// fade-out branch is checked first, so it wins for messages shorter than 1 s.
			if (!outline) {// apparition fading
				if (delta < 0.5f) {
					GUI.color = new Color (1, 1, 1, delta * 2);
				} else if (initDelay - delta < 0.5) {
					GUI.color = new Color (1, 1, 1, (initDelay - delta) * 2);
				} else {
					GUI.color = new Color (1, 1, 1, 1);
				}
			} else {
				GUI.color = new Color (1, 1, 1, 1);
			}


			GUI.skin.GetStyle (currentType).fontSize = sizeTitre;
			if (outline) {
				Utils.drawOutline (currentType, currentMsg, new Rect(0, currentPos, Screen.width, sizeTitre), currentColor, colorOut, 2, lowfps);
				if (secondline)
					Utils.drawOutline (currentType, currentMsg2, new Rect(0, currentPos + sizeTitre * 1.5f, Screen.width, sizeTitre), currentColor, colorOut, 2, lowfps);

			} else {
				GUI.skin.GetStyle (currentType).normal.textColor = currentColor;
				GUI.Label (new Rect (0, currentPos, Screen.width, sizeTitre), currentMsg, currentType);

				if (secondline)
					GUI.Label (new Rect (0, currentPos + sizeTitre * 1.5f, Screen.width, sizeTitre), currentMsg2, currentType);
			}

			// When set, the explanation is drawn in outlined white text 1.3 title heights below
			// the first line, and only while a message is showing.
			if (hasFailedExplication) {
				int sizeExp = Mathf.RoundToInt (22 * Config.WidthRatio);
				GUI.skin.GetStyle ("GameLabel2").fontSize = sizeExp;
				Utils.drawOutline ("GameLabel2", failedExplication, new Rect(0, currentPos + sizeTitre * 1.3f, Screen.width, sizeExp), Color.white, colorOut, 2, lowfps);
			}
		}


		// The progress readout for each mission type is rebuilt every frame from the Config
		// scores; an unlisted type draws nothing.
		if (Config.showGUI) { //  on affiche la progression en temps reel
			// Resets the tint left over from the message fade before drawing the readout.
			GUI.color = new Color (1, 1, 1);

			GUI.skin.GetStyle ("GameLabel3").fontSize = sizeTitreLabelStar;
			if (Config.leftHand)
				GUI.skin.GetStyle ("GameLabel3").alignment = TextAnchor.MiddleRight;
			else
				GUI.skin.GetStyle ("GameLabel3").alignment = TextAnchor.MiddleLeft;

			switch (Config.currentMISSION.Type) {

			case 1: // type W			
				GUI.Label (labelRectStar, "Water Use : " + Config.winScore + " cl", "GameLabel3");
				break;

			case 2: // type O			
				if (!isFin) {
					// The distance text is parsed as a float and turns orange from opt1 and red
					// from opt2 upward; for example, with opt1 at 100 and opt2 at 150, 120 shows
					// orange and 160 red.
					float distMission = float.Parse (Config.winScore);
					if (distMission >= Config.currentMISSION.opt2)
						GUI.color = new Color (0.9f, 0.18f, 0.18f);
					else if (distMission >= Config.currentMISSION.opt1)
						GUI.color = new Color (0.9f, 0.46f, 0.17f);

					GUI.Label (labelRectStar, "Distance : " + Config.winScore + " m", "GameLabel3");
			
					GUI.skin.GetStyle ("GameLabel3").fontSize = sizeTitreLabelStar2;
					GUI.Label (labelRectStar2, "Max Distance : " + Config.currentScore.ToString ("F1") + " m", "GameLabel3");
					
				} else {
					GUI.color = new Color (1, 1, 1);
					GUI.Label (labelRectStar, "Max Distance : " + Config.winScore  + " m", "GameLabel3");
				}
				break;

			case 3: // type B			
				GUI.Label (labelRectStar, "Time : " + Config.winScore + " sec", "GameLabel3");
				// The rings line appears only when the mission sets a non-zero opt1, which is
				// shown as the target after the slash.
				if (Config.currentMISSION.opt1 != 0) { // on met les infos des auntres missions
					GUI.skin.GetStyle ("GameLabel3").fontSize = sizeTitreLabelStar2;
					GUI.Label (labelRectStar2, "3Stars Rings : " + Config.currentScore + " / " + Config.currentMISSION.opt1.ToString(), "GameLabel3");
				}
				break;

			case 4: // type L			
				GUI.Label (labelRectStar, "Train Damage : " + Config.winScore + "", "GameLabel3");
				break;
						
			case 5: // type C				
				GUI.Label (labelRectStar, "Time : " + Config.winScore + "", "GameLabel3");
				GUI.skin.GetStyle ("GameLabel3").fontSize = sizeTitreLabelStar2;
				GUI.Label (labelRectStar2, "Candle : " + Config.currentScore + " / " +  Config.currentMISSION.opt1.ToString(), "GameLabel3");
				break;
						
			case 6: // type H						
				GUI.Label (labelRectStar, "Simultaneous : " + Config.winScore + "", "GameLabel3");				
				GUI.skin.GetStyle ("GameLabel3").fontSize = sizeTitreLabelStar2;
				GUI.Label (labelRectStar2, "Cans in Trash : " + Config.currentScore + " / " +  Config.currentMISSION.opt1.ToString(), "GameLabel3");			
				break;
						
			case 7: // type P
				GUI.Label (labelRectStar, "Distance : " + Config.winScore + " m", "GameLabel3");
				break;
						
			case 8: // type J
				GUI.Label (labelRectStar, "Nb Rocket : " + Config.winScore + "", "GameLabel3");
				GUI.skin.GetStyle ("GameLabel3").fontSize = sizeTitreLabelStar2;
				GUI.Label (labelRectStar2, "House of cards : " + Config.currentScore + " / " +  Config.currentMISSION.opt1.ToString(), "GameLabel3");
				break;
						
			case 9: // type I	
				GUI.Label (labelRectStar, "Collision Map : " + Config.winScore + "", "GameLabel3");
				GUI.skin.GetStyle ("GameLabel3").fontSize = sizeTitreLabelStar2;
				GUI.Label (labelRectStar2, "House of cards : " + Config.currentScore + " / " +  Config.currentMISSION.opt1.ToString(), "GameLabel3");
				break;
						
			}
		}
	}




}
