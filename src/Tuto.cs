/*
 * Runs an in-game tutorial that teaches the helicopter controls one at a time. pressTutoButton
 * toggles between Launch, which hides every control and enables this component, and Stop, which
 * restores the controls and disables it again. StartMe must run first, because it looks up the
 * GUI, camera, copter and text components by scene object name. While the component is enabled,
 * Update moves Step from 0 to 8. Each step shows a prompt through Write.ecrire, pulses the control
 * it teaches, watches a copter, camera or player value for the expected input, then plays a sound
 * and pauses before the next step. OnGUI only draws the animated hand sprite used in step 5.
 */
using UnityEngine;

public class Tuto : MonoBehaviour
{

	private ManageGUI myGui;

	private CopterPhysique myCopterPhysique ;
	private CameraMove myCameraMove ;
	private PlayerMove myPlayerMove;
	private Write myWrite ;

	private bool isTuto; 

	/// <summary>
	/// Step -1 matches no case in Update, so nothing advances until Launch sets it to 0; values 0
	/// to 8 select the current tutorial step.
	/// </summary>
	private int Step = -1; // used to reset in StartMe();
	/// <summary>
	/// A step ends only once its input has been seen and more than this many seconds have passed in
	/// the step, so an action at 1 s still waits until just past 4 s.
	/// </summary>
	private float TIMETOTRY = 4f;
	/// <summary>
	/// While positive, this countdown makes Update return early; each success sets it to 3.5 so the
	/// "Bravo !" message finishes before the next prompt.
	/// </summary>
	private float wait2sec;
	/// <summary>
	/// Guards the one-time setup block at the top of each step; it is cleared whenever Step
	/// changes.
	/// </summary>
	private bool once;
	/// <summary>
	/// Seconds spent in the current step; it also drives the pulse in changeColorSize, and step 8
	/// reuses it as its end timer.
	/// </summary>
	private float try2sec;
	/// <summary>
	/// Angle in radians that animates the hand sprite in step 5; values from PI to 2*PI sweep it
	/// from left to right.
	/// </summary>
	private float phaseMain;

	// HUD
	public Texture2D pad0;
	public Texture2D pad1;
	public Texture2D pad2;
	public Texture2D centerTxt;
	public Texture2D acc0;
	public Texture2D acc1;
	public Texture2D main;

	/// <summary>
	/// OnGUI reads these to decide whether to draw the texture main and with which opacity.
	/// </summary>
	private bool showMain;
	private float alphaMain;

	/// <summary>
	/// Latched true once the step's input is seen, so the player does not have to hold the input
	/// until TIMETOTRY runs out.
	/// </summary>
	private bool actionOK;

	/// <summary>
	/// Screen rectangle of the hand sprite; after step 5's setup, only its x changes.
	/// </summary>
	private Rect myRect;
	
	private AudioSource musicFond;

	// parfois c'est gauche pour contrôler la vitesse
	private string droite ;

	/// <summary>
	/// Side names used in prompts; with Config.leftHand set, the two words are swapped so the
	/// prompts name the mirrored side.
	/// </summary>
	private string gauche;

	/// <summary>
	/// Must be called before pressTutoButton: it resets the step state and fetches collaborators
	/// from objects named GuiControl, Main Camera and Apache, and a missing name leaves the
	/// matching field null.
	/// </summary>
	public void StartMe()
	{
		Step = -1;
		wait2sec = 0;
		once = false;
		isTuto = false;
		try2sec = 0;


		myGui = GameObject.Find ("GuiControl").GetComponent (typeof(ManageGUI)) as ManageGUI;
		myCameraMove = GameObject.Find ("Main Camera").GetComponent (typeof(CameraMove)) as CameraMove;
		musicFond = GameObject.Find ("Main Camera").GetComponent (typeof(AudioSource)) as AudioSource;

		myCopterPhysique = GameObject.Find ("Apache").GetComponent (typeof(CopterPhysique)) as CopterPhysique;

		myPlayerMove = GameObject.Find ("Apache").GetComponent (typeof(PlayerMove)) as PlayerMove;
		myWrite =  GameObject.Find ("Main Camera").GetComponent (typeof(Write)) as Write;

		// Keeps Update and OnGUI from running until Launch enables the component.
		this.enabled = false;

		if (!Config.leftHand) {
			droite = "right";
			gauche = "left";
		} else {
			droite = "left";
			gauche = "right";		
		}
	}

	
	// Update is called once per frame
	void Update ()
	{

		// Progress happens only while the global Config.Step is 1 or 5; in any other state, the
		// timers of the current step freeze and are not reset.
		if (Config.Step != 1 && Config.Step != 5)
			return;

		// During the pause after a success, nothing else runs, including the highlight pulse and
		// the input checks.
		if (wait2sec > 0) {
			wait2sec -= Time.deltaTime;
			return;
		}
		
		// Every case follows the same pattern: setup under once, a highlight pulse, input
		// detection, then completion when actionOK is set and try2sec exceeds TIMETOTRY;
		// completion resets the highlight, sets wait2sec, increments Step and clears once.
		switch (Step)
		{

		case 0: // Action Pad Gauche pour monter ou descendre
			if (!once) {
				once = true;
				myGui.guiLeftPad.enabled = true;
				myGui.padLeftPad.setActive(true);
				// Only pad layout 2 swaps the left pad picture to the hint texture pad1.
				if (Config.Pad == 2) // classic
					myGui.guiLeftPad.texture = pad1;
								
				// Prompts use type 1 and a 300-second duration, so they stay on screen until the
				// next ecrire call replaces them.
				myWrite.ecrire (gauche + " pad", "to get some altitude",300f,1,-1);
				try2sec = 0f;
				actionOK = false;
			}
			changeColorSize (myGui.guiLeftPad, try2sec, false);
			// The speed test below checks magnitude only, so a vitesseY of -4.5 passes just as 4.5
			// does.
			try2sec += Time.deltaTime;
			// on monte ou descend
			if (Mathf.Abs(myCopterPhysique.vitesseY) > 4) {
				actionOK = true;
			}

			if (actionOK && try2sec > TIMETOTRY) {
				// Type 0 with colour 0 shows a large red title that fades in and out over 3.5
				// seconds, the same length as wait2sec below.
				myWrite.ecrire("Bravo !", string.Empty, 3.5f,0,0);
				audio.Play ();
				if (Config.Pad == 2)
					myGui.guiLeftPad.texture = pad0;
				resetColorSize(myGui.guiLeftPad, false);
				wait2sec = 3.5f;
				Step++;
				once = false;
			}

		break;
		
		
		case 1: // Action Pad Gauche pour Tourner G/D
			if (!once) {
				once = true;
				// The turn control depends on the pad layout: layout 2 reuses the left pad, layout
				// 1 brings in the right pad, and any other value asks the player to tilt the
				// device.
				if (Config.Pad == 2) {
					myGui.guiLeftPad.texture = pad2; // le pad gauche est sur les turns
					myWrite.ecrire (gauche + " pad","to turn Left/Right",300f,1,-1);
				} else if (Config.Pad == 1) {
					myGui.guiRightPad.enabled = true;
					myGui.padRightPad.setActive(true);
					myGui.guiRightPad.texture = pad2; // on repete pour pad droit quand il est pas actif
					myWrite.ecrire (droite + " pad","to turn Left/Right",300f,1,-1);
				} else {
					myWrite.ecrire ("tilt your phone","to turn Left/Right",300f,1,-1);
				}
				try2sec = 0f;
				actionOK = false;
			}

			if (Config.Pad == 2)
				changeColorSize (myGui.guiLeftPad, try2sec, false);
			else
				changeColorSize (myGui.guiRightPad, try2sec, false);

			try2sec += Time.deltaTime;
			// Turning is detected through vitesseX, with a threshold of 25, much higher than the
			// other steps use.
			if (Mathf.Abs(myCopterPhysique.vitesseX) > 25) {
				actionOK = true;
			}
			
			if (actionOK && try2sec > TIMETOTRY) {
				myWrite.ecrire("Bravo !", string.Empty, 3.5f,0,0);
				audio.Play ();
				if (Config.Pad == 2) {
					myGui.guiLeftPad.texture = pad0;
					resetColorSize(myGui.guiLeftPad, false);
				} else {
					myGui.guiRightPad.texture = pad0;
					resetColorSize(myGui.guiRightPad, false);
				}
				wait2sec = 3.5f;
				Step++;
				once = false;
			}

			break;
			
			
		case 2: // Action Pad Droit pour Avancer/Reculer
			if (!once) {
				once = true;
				// In layout 2 the right pad is still hidden at this point, because step 1 used the
				// left pad; layout 1 already enabled it in step 1.
				if (Config.Pad == 2) {
					myGui.guiRightPad.enabled = true;
					myGui.padRightPad.setActive(true);
				}
				myGui.guiRightPad.texture = pad1;
				if (Config.Pad != 0)
					myWrite.ecrire (droite + " pad","to Go Forward/Backward",300f,1,-1);
				else
					myWrite.ecrire ("tilt your phone","to Go Forward/Backward",300f,1,-1);
				try2sec = 0f;
				actionOK = false;
			}
			changeColorSize (myGui.guiRightPad, try2sec, false);
			try2sec += Time.deltaTime;
			if (Mathf.Abs(myCopterPhysique.vitesseZ) > 5) {
				actionOK = true;
			}
			
			if (actionOK && try2sec > TIMETOTRY) {
				myWrite.ecrire("Bravo !", string.Empty, 3.5f,0,0);
				audio.Play ();
				resetColorSize(myGui.guiRightPad, false);
				myGui.guiRightPad.texture = pad0;
				wait2sec = 3.5f;
				Step++;
				once = false;
			}
			
			break;


		case 3: // Action Pad Gauche pour Strafe Gauche Droite
			if (!once) {
				once = true;
				// Strafing uses the right pad in layout 2; other layouts use the left pad with
				// texture acc1. The same choice decides which texture is restored on success, pad0
				// or acc0.
				if (Config.Pad == 2) {
					myGui.guiRightPad.texture = pad2; // le pad ddroit est sur les strafe
					myWrite.ecrire (droite + " Pad to strafe", string.Empty, 300f, 1, -1);
				} else {
					myGui.guiLeftPad.texture = acc1;
					myWrite.ecrire (gauche + " Pad to strafe", string.Empty, 300f, 1, -1);
				}
				try2sec = 0f;
				actionOK = false;
			}

			if (Config.Pad == 2)
				changeColorSize (myGui.guiRightPad, try2sec, false);
			else
				changeColorSize (myGui.guiLeftPad, try2sec, false);

			try2sec += Time.deltaTime;
			if (Mathf.Abs(myCopterPhysique.vitesseXZ) > 3.5f) {
				actionOK = true;
			}
			
			if (actionOK && try2sec > TIMETOTRY) {
				myWrite.ecrire("Bravo !", string.Empty, 3.5f,0,0);
				audio.Play ();
				resetColorSize(Config.Pad == 2 ? myGui.guiRightPad : myGui.guiLeftPad, false);
				if (Config.Pad == 2)
					myGui.guiRightPad.texture = pad0;
				else
					myGui.guiLeftPad.texture = acc0;
				wait2sec = 3.5f;
				Step++;
				once = false;
			}
			
			break;


		case 4: // Action Pad petit ecran central pour (view along the heli )
			if (!once) {
				once = true;
				myGui.guiCenterPad.enabled = true;
				myGui.padCenterPad.setActive(true);
				myGui.guiCenterPad.texture = centerTxt;
				myWrite.ecrire ("Middle of the screen", "to admire the view", 300f, 1, -1);
				try2sec = 0f;
				actionOK = false;
			}
			// The centre pad uses the alpha variant, so it pulses as a faint translucent overlay
			// rather than a grey tint.
			changeColorSize (myGui.guiCenterPad, try2sec, true);
			try2sec += Time.deltaTime;
			// Any non-zero camera rotation counts as success.
			if (myCameraMove.rotateView != Vector3.zero) {
				actionOK = true;
			}
			
			if (actionOK && try2sec > TIMETOTRY) {
				myWrite.ecrire("Bravo !", string.Empty, 3.5f,0,0);
				audio.Play ();
				resetColorSize(myGui.guiCenterPad, true);
				// Removing the texture leaves the centre pad invisible again, as it was before
				// step 4.
				myGui.guiCenterPad.texture = null;
				wait2sec = 3.5f;
				Step++;
				once = false;
			}
			break;


		case 5: // Action Pad petit ecran central pour Demi Tour  (hold center pad for umturn)
			if (!once) {
				once = true;
				myWrite.ecrire ("Middle of the screen", "to make a u turn", 300f, 1, -1);
				try2sec = 0f;
				// phaseMain starts at PI, so the hand sprite begins at the left end of its sweep
				// with alpha 0.
				phaseMain = Mathf.PI;
				actionOK = false;
				showMain = true;
				// The hand is 35 by 48.125 units scaled by the screen ratios and starts 120 scaled
				// units left of centre, at mid-height.
				myRect = new Rect( Screen.width/2f - 120 * Config.WidthRatio, Screen.height/2f, 35 * Config.WidthRatio, 48.125f * Config.HeightRealRatio );
			}
			

			try2sec += Time.deltaTime;
			// The phase grows by 3 radians per second, so the visible part from PI to 2*PI lasts
			// about 1.05 s.
			phaseMain += Time.deltaTime * 3;
			// After passing 2*PI the phase wraps to about 1.14, which is below PI. The hand stays
			// hidden for roughly (3.14 - 1.14) / 3 ≈ 0.67 s before the next sweep starts at the
			// left.
			if (phaseMain > Mathf.PI*2)
				phaseMain = 1.1415927f ;
			if (phaseMain < Mathf.PI)
				showMain = false;
			else
			{
				// Alpha ramps from 0 to 1 over the first radian, holds at 1, then falls back to 0
				// over the last radian; for example, a phase of PI + 0.5 gives alpha 0.5.
				if (phaseMain < Mathf.PI +1f)
					alphaMain = phaseMain - Mathf.PI;
				else if (phaseMain > 2*Mathf.PI - 1)
					alphaMain = 2*Mathf.PI - phaseMain;
				else
					alphaMain = 1f;
				showMain = true;
				// cos runs from -1 at PI to 1 at 2*PI, which moves the sprite from 120 scaled
				// units left of centre to 120 right of it.
				myRect.x = Screen.width/2f + 120 * Config.WidthRatio* Mathf.Cos (phaseMain);	// img [35, 48.125]
			}

			// Any non-zero makeDemiTour value marks the action as done.
			if (myCopterPhysique.makeDemiTour != 0) {
				actionOK = true;
			}
			
			if (actionOK && try2sec > TIMETOTRY) {
				showMain = false;
				myWrite.ecrire("Bravo !", string.Empty, 3.5f,0,0);
				audio.Play ();
				wait2sec = 3.5f;
				Step++;
				once = false;
			}
			break;


		case 6: // Action Bouton Tir a voir
			if (!once) {
				once = true;
				myGui.guiFire.enabled = true;
				myGui.buttonFire.setActive(true);
				myWrite.ecrire ("rocket and machine gun", string.Empty, 300f, 1, -1);
				try2sec = 0f;
				actionOK = false;
			}
			changeColorSize (myGui.guiFire, try2sec, false);
			try2sec += Time.deltaTime;
			// Launch zeroed both counters, so the player must have fired each weapon type at least
			// once since the tutorial started.
			if (myPlayerMove.nbMit != 0 && myPlayerMove.nbRocket != 0) {
				actionOK = true;
			}
			
			if (actionOK && try2sec > TIMETOTRY) {
				myWrite.ecrire("Bravo !", string.Empty, 3.5f,0,0);
				audio.Play ();
				resetColorSize(myGui.guiFire, false);
				wait2sec = 3.5f;
				Step++;
				once = false;
			}
			break;


		case 7: // Action Bouton Cam 
			if (!once) {
				once = true;
				myGui.guiCamera.enabled = true;
				myGui.buttonCamera.setActive(true);
				// The buttonCanadair control is hidden while the camera button is taught; step 8
				// and Stop show it again.
				myGui.buttonCanadair.setActive(false);
				myGui.guiCanadair.enabled = false;
				myWrite.ecrire ("3 Camera view", "Normal, Static and Cockpit view", 300, 1, -1);
				try2sec = 0f;
				actionOK = false;
			}
			changeColorSize (myGui.guiCamera, try2sec, false);
			try2sec += Time.deltaTime;
			// Success requires switching to a camera mode in which Config.isCockpit is non-zero.
			if (Config.isCockpit != 0) {
				actionOK = true;
			}
			
			if (actionOK && try2sec > TIMETOTRY) {
				myWrite.ecrire("Bravo !", string.Empty, 3f,0,0);
				audio.Play ();
				resetColorSize(myGui.guiCamera, false);
				myGui.guiCamera.enabled = false;
				wait2sec = 3.5f;
				Step++;
				once = false;
			}
			break;

		// The final step waits just over the 4-second end message, then calls Stop, which also
		// disables this component and sets Step back to -1.
		case 8: // Fin du tuto, on enleve tout
			if (!once) {
				once = true;
				myGui.guiCamera.enabled = false;
				myGui.guiPause.enabled = false;
				myGui.buttonCamera.setActive(false);
				myGui.buttonPause.setActive(false);
				myGui.buttonCanadair.setActive(true);
				myGui.guiCanadair.enabled = true;
				myWrite.ecrire ("End of Tutorial", string.Empty, 4f, 0, 1);
				try2sec = 0f;
			}
			try2sec += Time.deltaTime;
			if (try2sec > 4.2f)
				Stop ();
			break;
		}


	}

	/// <summary>
	/// The hand is drawn only while step 5 sets showMain, and its opacity is applied through
	/// GUI.color.
	/// </summary>
	void OnGUI ()
	{
		if (showMain)
		{
			GUI.color = new Color (1, 1, 1, alphaMain);
			GUI.DrawTexture (myRect, main);
		}
	}


	/// <summary>
	/// A first press launches the tutorial and a second press stops it early; Stop also clears
	/// isTuto, so the next press always launches.
	/// </summary>
	public void pressTutoButton ()
	{
		if (!isTuto) {
			isTuto = true;
			Launch ();
		} else {
			isTuto = false;
			Stop ();
		}
	}
	
	/// <summary>
	/// Zeroes both weapon counters so step 6 detects fresh shots, hides and deactivates every
	/// control so each step can reveal its own, resets the copter forces and shows a 3.5-second
	/// title. wait2sec is set to 3.7 so step 0 starts only after that title has faded.
	/// </summary>
	private void Launch ()
	{
		this.enabled = true;
		musicFond.Pause ();
		audio.Play ();

		myPlayerMove.nbRocket = 0;
		myPlayerMove.nbMit = 0;

		myGui.guiLeftPad.enabled = false;
		myGui.guiCenterPad.enabled = false;
		myGui.guiRightPad.enabled = false;

		myGui.guiCamera.enabled = false;	
		myGui.guiFire.enabled = false;	
		myGui.guiPause.enabled = false;	

		myGui.padLeftPad.setActive(false);
		myGui.padCenterPad.setActive(false);
		myGui.padRightPad.setActive(false);
		myGui.buttonCamera.setActive(false);
		myGui.buttonFire.setActive(false);
		myGui.buttonPause.setActive(false);

		myCopterPhysique.ResetForce ();
		myGui.RefreshTutoTexture (true);

		myWrite.ecrire ("TUTORIAL", string.Empty, 3.5f, 0, 0);

		Step = 0;
		wait2sec = 3.7f;
	}


	/// <summary>
	/// Undoes Launch and every step's changes, whichever step was reached: it restores the music
	/// and the default colours, visibility and textures of all controls. It then returns the
	/// component to the disabled, Step -1 state, and Write.Clear removes any prompt still showing.
	/// </summary>
	private void Stop ()
	{
		isTuto = false;
		myWrite.Clear ();
		musicFond.Play ();
		resetColorSize (myGui.guiLeftPad, false);
		resetColorSize (myGui.guiCenterPad, true);
		resetColorSize (myGui.guiRightPad, false);
		resetColorSize (myGui.guiCamera, false);
		resetColorSize (myGui.guiFire, false);
		resetColorSize (myGui.guiPause, false);

		myGui.guiLeftPad.enabled = true;
		myGui.guiCenterPad.enabled = true;
		myGui.guiRightPad.enabled = true;
		
		myGui.guiCamera.enabled = true;	
		myGui.guiFire.enabled = true;	
		myGui.guiPause.enabled = true;	
		
		myGui.padLeftPad.setActive(true);
		myGui.padCenterPad.setActive(true);
		myGui.padRightPad.setActive(true);
		myGui.buttonCamera.setActive(true);
		myGui.buttonFire.setActive(true);
		myGui.buttonPause.setActive(true);
		
		myGui.guiRightPad.texture = pad0;
		myGui.guiCenterPad.texture = null;

		// The left pad's resting texture depends on the layout: pad0 for layout 2, acc0 otherwise,
		// matching what step 3 restores.
		if (Config.Pad == 2)
			myGui.guiLeftPad.texture = pad0;
		else 
			myGui.guiLeftPad.texture = acc0;

		myGui.buttonCanadair.setActive(true);
		myGui.guiCanadair.enabled = true;

		myGui.RefreshTutoTexture (false);

		this.enabled = false;
		Step = -1;
		once = false;
		showMain = false;
		wait2sec = 0f;
	}

	/// <summary>
	/// Pulses a control with a sine of try2sec. The grey level swings from 0.35 to 0.65, or in
	/// alpha mode the opacity swings from 0.03 to 0.17, with a period of 2*PI/3 ≈ 2.1 s.
	/// </summary>
	void changeColorSize (GUITexture txt, float time, bool alpha)
	{
		if (!alpha)
		{
			float col = 0.5f + Mathf.Sin (time * 3) * 0.15f;
			txt.color = new Color (col, col, col);
		} else
		{
			float col = 0.1f + Mathf.Sin (time * 3) * 0.07f;
			txt.color = new Color (0.5f, 0.5f, 0.5f,col);
		}
	}

	/// <summary>
	/// Resting colours: the left and right pads become half-grey at alpha 80/255 ≈ 0.31, other
	/// controls become opaque half-grey, and alpha mode becomes fully transparent. The pads are
	/// recognised by comparing references with the ManageGUI fields.
	/// </summary>
	void resetColorSize (GUITexture txt, bool alpha)
	{
		if (!alpha) {
			if (txt == myGui.guiLeftPad || txt == myGui.guiRightPad)
				txt.color = new Color (0.5f, 0.5f, 0.5f, 80.0f / 255);
			else
				txt.color = new Color (0.5f, 0.5f, 0.5f);
		} else		
			txt.color = new Color (0.5f, 0.5f, 0.5f, 0);
	}
}
