/*
 * Runs the player helicopter's scene and moves the game's Step state around it. Awake decides
 * whether the intro plays (Step 4) or play starts at Step 0. Start wires the platform's input
 * component and PlayerMove and hides the controls. Once the intro is over, Update plays the rotor
 * sound, reveals the controls two seconds later and sets Step to 5. Each frame it also hands input
 * to PlayerMove before PlayerMove.UpdateMe, and maps Back or Escape to skipping the intro, leaving
 * for the menu or pausing.
 */
using System;
using UnityEngine;


public class MonHeli : MonoBehaviour {
	
	private InputClavier inClavier;
	private InputTactil inTactil;	
	private PlayerMove playerMove;
	private CameraMove myCameraMove;
	public AudioClip takeOff;
	public AudioClip paleFond;
	private GameObject allControl;
	private GameObject padControl;
	private PauseGui pauseMenu;
	private float wait2sec;
	private bool mustWait;
	private bool once;
	
	
	void Awake () {
		
		
		//intro
		if(Config.showIntro && !Config.skipIntro)
		{
			Config.Step =4;
		}else{
			Config.Step =0;
		}
		
		// Cleared so the intro plays only on the first load that asked for it.
		Config.showIntro = false;
		Config.winNbStar = 0;
		Config.winScore = string.Empty;
		Config.comeFromOpengl = true;
		
		if(!Config.muteAll)
		{
		AudioListener.pause = false;
		}

	}

	void Start () {
		audio.volume = 0.6f;
		once = false;

		//affiche ou non l'exterieur de l'appartement
		if(Config.currentMISSION.showExt && !Config.LOW_FPS)
		{
			Utils.rendererEnable(GameObject.Find("m1out"),true);
		}else
		{
			Utils.rendererEnable(GameObject.Find("m1out"),false);
		}
		

		//find pause menu
		pauseMenu =(PauseGui) GameObject.Find("PauseMenu").GetComponent(typeof(PauseGui));
		
		playerMove =(PlayerMove) gameObject.GetComponent(typeof(PlayerMove));
		
		// Android uses touch input and every other platform the keyboard; Update calls UpdateMe on
		// the same choice, so both checks must match.
		if(Application.platform == RuntimePlatform.Android)
		{
		inTactil =(InputTactil) gameObject.GetComponent(typeof(InputTactil));
		inTactil.StartMe();
		}else{
		inClavier =(InputClavier) gameObject.GetComponent(typeof(InputClavier));			
		inClavier.StartMe();
		}
		
		// PlayerMove is started after the input component.
		playerMove.StartMe();	
		
		//si tuto mode demonstration
		if(Config.currentMISSION.TypeSB ==0)
		{
			((Tuto)GameObject.Find("Tuto").GetComponent(typeof(Tuto))).StartMe();	
		}
		
		allControl = GameObject.Find("AllControls");
		padControl = GameObject.Find("PadControls");
		// Controls stay hidden until Update reveals them after the wait.
		allControl.SetActive(false);
		padControl.SetActive(false);

		Config.showGUI=false;
		wait2sec = 0;
		mustWait = true;
		
		if(Config.currentMISSION.Type==9) //1080
		{
			// Starting the timer at 3 puts it past the 2 s threshold, so controls appear on the
			// first frame after the intro.
			wait2sec = 3;
		}

	}
	
	void Update () {
		

		// Runs from the first frame Step leaves 4, unless paused (3), until the 2 s wait is over.
		if(mustWait && Config.Step!=4 && Config.Step!=3)
		{
			if(!once)
			{
				// With takeOff, the one-shot take-off clip plays first and is swapped for the
				// rotor loop when controls appear; otherwise the rotor loop starts at once.
				if(Config.currentMISSION.takeOff)
				{
					audio.clip = takeOff;
					audio.pitch= 1.0f;
					audio.loop=false;
					audio.Play();
				}else{
					audio.volume= 0.5f;
					audio.loop = true;
					audio.clip= paleFond;
					audio.Play();
				}
				once =true;
			}
				
			wait2sec += Time.deltaTime;
				
			
			
			if(wait2sec>2)
			{
				allControl.SetActive(true);
				if(Config.Pad!=0)
				{
					padControl.SetActive(true);
				}
				Config.showGUI=true;
				
				if(Config.currentMISSION.takeOff)
				{
					audio.Stop();
					audio.volume= 0.5f;
					audio.loop = true;
					audio.clip= paleFond;
					audio.Play();
				}

				
				// Step 5 marks play as running, and clearing mustWait ends this block for good.
				Config.Step=5;
				Config.LastStep =Config.Step;
				mustWait = false;
			}
		}
		
		if(Application.platform == RuntimePlatform.Android)
		{
			// Input is read before playerMove.UpdateMe at the end of this method, so movement uses
			// this frame's input.
			inTactil.UpdateMe(playerMove);
			
			if(Input.GetButtonDown("Back"))
			{	
				if(Config.Step==4) //skip intro
				{
					// IntroCam reacts to Step 0 on its next LateUpdate; the caption is cleared
					// here because IntroCam's exit path does not clear it.
					Config.Step=0;
					((Write)GameObject.Find("Main Camera").GetComponent(typeof(Write))).Clear();
				}else if(Config.Step==2) //init game
				{
					GameObject.Find("ClicButton").audio.Play();
					Application.LoadLevel("menu");
				}else{
				pauseMenu.askForPause();
				}
			
			}
			
		}else{
			//android devis doesn't have esc key!!
			inClavier.UpdateMe(playerMove);
			
			if(Input.GetKeyDown(KeyCode.Escape))
			{	
				if(Config.Step==4) //skip intro
				{
					Config.Step=0;
					((Write)GameObject.Find("Main Camera").GetComponent(typeof(Write))).Clear();
				}else if(Config.Step==2) //init game
				{
					GameObject.Find("ClicButton").audio.Play();
					Application.LoadLevel("menu");
				}else{
				pauseMenu.askForPause();
				}
			
			}
		}
		
		
		
		playerMove.UpdateMe();	
	}
	
	
	void FixedUpdate () {
		
		// Physics steps are delegated to PlayerMove at the fixed rate.
		playerMove.FixedUpdateMe();
	}
	
	void OnApplicationPause(bool isPause)
  	{	
		// Going to the background opens the pause menu unless already paused; with Step 3, audio
		// stays paused both on leaving and on return.
		if(isPause && Config.Step!=3)
		{
			pauseMenu.askForPause();
		}else if(Config.Step==3)
		{
			AudioListener.pause = true;
		}
  	}
	
}	
