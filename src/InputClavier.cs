/*
 * Drives the player each frame from keyboard axes and the mouse. StartMe must first find the
 * centre pad and the camera and pause buttons by name. Mouse clicks are tested against those
 * widgets' touch zones, and the fire keys depend on the current mission's TypeSB.
 */
using UnityEngine;

public class InputClavier : MonoBehaviour {
	/// <summary>
	/// Equals 180/640 = 0.28125; pixel drags are multiplied by it before RotateView.
	/// </summary>
	private float TOUCH_SCALE_FACTOR = 180f / (320f *2f);

	//code pour la pad du milieu
 	private float previousX;
 	private float previousY;
	private float demiTourOldY;
	private float demiTourOldX;
	private float timeBTWdemiTour;
	private bool leftClick=false;
	private GuiPad padCenterPad;
	private GuiButton buttonCamera;
	private GuiButton buttonPause;

	public void StartMe () {	

		padCenterPad=(GuiPad)GameObject.Find("CenterPad").GetComponent(typeof(GuiPad));

		buttonCamera=(GuiButton)GameObject.Find("CameraButton").GetComponent(typeof(GuiButton));
		buttonPause=(GuiButton)GameObject.Find("PauseButton").GetComponent(typeof(GuiButton));
	}
	
	public void UpdateMe(PlayerMove playerMove){

		float v = Input.GetAxis("Vertical");
		float h1 = Input.GetAxis("Horizontal");
		float h = Input.GetAxis("Horizontal2");
		float v2 = Input.GetAxis("Vertical2");
		
		/*Axe Y*/
		playerMove.Altitude(v);

		//switch entre les 2 pads dans les missions assez arcade
		if(Config.Pad==2){
			// Config.Pad 2 swaps which horizontal axis turns the player and which one strafes.
			playerMove.Tourner(h1);
			playerMove.Strafe(h);
		}else{
			playerMove.Strafe(h1);	
			playerMove.Tourner(h);
		}
		playerMove.Avancer(v2);

		if( Input.GetButtonDown("Uturn")){
			playerMove.Uturn(1);
		}
		
		
		/* ----------------------code pour la pad du milieu------------*/
		if(Input.GetMouseButtonDown(0) && padCenterPad.touchZone.Contains(Input.mousePosition)){	
				demiTourOldX=Input.mousePosition.x;
				demiTourOldY=Input.mousePosition.y;
			
				previousX=demiTourOldX;
				previousY=demiTourOldY;			
				leftClick=true;				
				timeBTWdemiTour=Time.time;
				playerMove.ResetView(false);
		}else if(Input.GetMouseButtonUp(0) ){
			// A quick swipe triggers a U-turn: release within 0.3 s, vertical drift under 20% of
			// the screen height and horizontal travel over 10% of the width. Example: with width
			// 800, a press at x 100 and release at 250 gives 0.1875, so Uturn(1) is called.
			if(Time.time-timeBTWdemiTour<0.3f){
			
				float dY=Mathf.Abs(Input.mousePosition.y-demiTourOldY)/Screen.height;
				if(dY<0.2f){
					float dx=Mathf.Abs(Input.mousePosition.x-demiTourOldX)/Screen.width;
					if(dx>0.1f){
						if(Input.mousePosition.x > demiTourOldX){
							playerMove.Uturn(1);
						}else playerMove.Uturn(-1);
					}
				}
			}
			// Any left-button release ends the drag and restores the view, wherever the cursor is.
			leftClick=false;
			playerMove.ResetView(true);
		}
		
		if(leftClick){
			float x=Input.mousePosition.x-previousX;
			float y=Input.mousePosition.y-previousY;
		
			// Moving 64 px right rotates by 18; a previous y of exactly 0 skips the rotation.
			if(previousY!=0){
				playerMove.RotateView(-y*TOUCH_SCALE_FACTOR, x*TOUCH_SCALE_FACTOR);
			}
			previousX=Input.mousePosition.x;
			previousY=Input.mousePosition.y;
		}
		
		if(Input.GetMouseButtonDown(0) && buttonCamera.touchZone.Contains(Input.mousePosition))
			playerMove.ZoomCamera();
		
		//Bouton pause
		if(Input.GetMouseButtonDown(0) && buttonPause.touchZone.Contains(Input.mousePosition))
			playerMove.Pause();
		
		
		
		// With no mission only the log runs here; the movement, camera and pause handling above
		// has already been applied.
		if(Config.currentMISSION==null){
			Utils.Log(Config.isInitailzed.ToString());
			return;
		}
		
		//2 boutons pour le tir lors des séances de tuto
		if(Config.currentMISSION.TypeSB==0){	
			if(Input.GetButtonDown("Rocket"))
				playerMove.FireRocket();

			if(Input.GetButtonDown("Mitraillette"))
				playerMove.FireGun();
			
			if(Input.GetButtonDown("Tuto"))
				playerMove.Tuto();

		}

		
		//Bouton canadair
		if(Input.GetButtonDown("Mitraillette")){
			switch(Config.currentMISSION.TypeSB){	
				case 1:
					playerMove.Canadair();					
					break;
				case 3:
					playerMove.FireGun();
					break;
				case 4:
					playerMove.Docker();
					break;
				case 5:
					playerMove.FireRocket();
					break;
			}
		}
			


	}
}
