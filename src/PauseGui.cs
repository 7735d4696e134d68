/*
 * Runs a slide-in pause panel through Status: 0 hidden, 1 sliding in, 2 shown, 3 sliding out.
 * askForPause saves Config.Step, sets it to 3, stops time and audio, hides the controls and
 * enables this component. A later call while paused starts the slide-out. Update moves the panel's
 * x, maxRight, between -tailleX and 0. When the slide-out completes, Update restores the step,
 * time, audio and controls and disables the component again.
 */
using UnityEngine;

public class PauseGui : MonoBehaviour {
	
	float tailleX ;
	float tailleY ;
	private GUISkin guiskin;
	public Texture boxBg;
	private int Status;
	private float maxRight;
	private float velocity;
	private GameObject allControl;
	private GameObject padControl;
	private float lastTimeInterval;
	private Write myWrite;
    private InputGyro myGyro;
	
	void Awake() {
		guiskin = (GUISkin)Resources.Load("MainGui");
		Status = 0;
		allControl = GameObject.Find("AllControls");
		padControl = GameObject.Find("PadControls");
		myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));	
        myGyro = (InputGyro)GameObject.Find("Apache").GetComponent(typeof(InputGyro));	
	}
	
	void Start () {
		tailleY = 200 * Config.HeightRatio;
		tailleX = 114 * Config.WidthRatio;
		maxRight = -tailleX;
		// Disabling here keeps Update and OnGUI idle until askForPause enables the component.
		enabled = false;
	}
	
	void OnGUI() {
		if (Status == 0) { 
			return;
		}
		GUI.skin = guiskin;
		GUI.depth = 0;
		GUI.DrawTexture(new Rect(maxRight, Screen.height / 2f - tailleY / 2, tailleX, tailleY),boxBg);
		float sizeX = 72 * Config.HeightRatio;
		float sizeY = 72 * Config.HeightRatio;
		// The pause button calls askForPause again; since Step is now 3, this starts the
		// slide-out.
		if (GUI.Button(new Rect(20 * Config.WidthRatio, 6 * Config.HeightRatio, sizeX, sizeY),"" ,"PauseBT")) {
			askForPause();
		}
		if (GUI.Button(new Rect(maxRight + 20 * Config.WidthRatio, Screen.height / 2 - sizeY - 10 * Config.HeightRatio, sizeX, sizeY),"" ,"RestartBT")) {
			// timeScale is reset before loading, because it is global and would otherwise stay at
			// 0 in the loaded level.
			Time.timeScale = 1;
			Application.LoadLevel(Application.loadedLevel);
		}	
		if (GUI.Button(new Rect(maxRight + 20 * Config.WidthRatio, Screen.height / 2 + 10 * Config.HeightRatio, sizeX, sizeY),"" ,"MenuBT")) {
			Time.timeScale = 1;
			Application.LoadLevel("menu");
		}	
		if (Config.Pad == 0) {
			GUI.skin.GetStyle("LongBT").fontSize = Mathf.RoundToInt(12 * Config.WidthRatio);
			float sizeWidth = 85 / 0.80f * Config.WidthRatio;
			float sizeHeight = 40 / 0.80f * Config.HeightRatio;
			// Reset Gyro appears only in pad mode 0; it resets the roll and then closes the panel.
			if (GUI.Button(new Rect(maxRight + 5 * Config.WidthRatio, Screen.height - sizeHeight - 10 * Config.HeightRatio , sizeWidth, sizeHeight),"Reset Gyro" ,"LongBT")) {
				myGyro.ResetRoll();
				askForPause();
			}
		}
	}
	
	void Update() {
		if (Status == 0) {
			return;
		}
		if (Status == 1) {
			// With timeScale at 0, deltaTime reads 0, so the frame time captured at pause is used
			// as a fixed step; for example, 0.016 s moves the panel 16 px per frame.
			maxRight += 1000 * lastTimeInterval;
			if (maxRight > 0) {
				maxRight = 0;
				Status = 2;
			}
			return;
		}
		if (Status == 3) {
			maxRight -= 1000 * lastTimeInterval;
			if (maxRight <= -tailleX) {
				maxRight = -tailleX;
				Status = 0;
				allControl.SetActive(true);
				if (Config.Pad != 0) {
					padControl.SetActive(true);
				}
				Config.showGUI = true;
				Time.timeScale = 1;
				// Audio resumes only when global mute is off.
				if (!Config.muteAll) {
					AudioListener.pause = false;
				}
				// The saved step is restored, except that a saved step of 4 resumes as 0.
				Config.Step = Config.LastStep;
				if (Config.Step == 4) {
					Config.Step = 0;
				}
				myWrite.clearPause();
				enabled = false;
			}
			return;
		}
	}
	
	public void askForPause() {
		// Pausing is refused while Step is 2 or 3; in those steps a call starts the slide-out only
		// if the panel is visible.
		if ((Config.Step != 3) && (Config.Step != 2)) {
			Config.LastStep = Config.Step;
			Config.Step = 3;
			Status = 1;
			enabled = true;
			lastTimeInterval = Time.deltaTime;
			allControl.SetActive(false);
			Config.showGUI = false;	
			myWrite.ecrirePause();
			if (Config.Pad != 0) {
				padControl.SetActive(false);
			}
			Time.timeScale = 0;
			AudioListener.pause = true;
		} else {
			if (Status != 0) {
				Status = 3;
			}
		}
	}	
}
