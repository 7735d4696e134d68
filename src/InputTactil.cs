/*
 * Drives the player on touch devices. Each frame every touch is fed to the pads and buttons, which
 * track their own fingers; their states are then read to move, turn, rotate the view and fire.
 * Config.Pad 0 replaces the right pad with accelerometer tilt. StartMe must run first, and
 * UpdateMe needs Config.currentMISSION set because TypeSB is read throughout.
 */
using UnityEngine;

public class InputTactil : MonoBehaviour {

	//code pour la pad du milieu
	private GuiPad padLeftPad;
	private GuiPad padRightPad;
	private GuiPad padCenterPad;
	private GuiButton buttonCamera;
	private GuiButton buttonFire;
	private GuiButton buttonPause;
	private GuiButton buttonCanadair;

	private float timeBTWdemiTour;
	private float demiTourOldY;
	private float demiTourOldX;

	private float TOUCH_SCALE_FACTOR = 180f / (320f *2f);
	private float previousX;
	private float previousY;
	
	//Inclinaison
	private InputGyro inGyro;

	public void StartMe () {	
		padLeftPad=(GuiPad)GameObject.Find("LeftPad").GetComponent(typeof(GuiPad));
		padCenterPad=(GuiPad)GameObject.Find("CenterPad").GetComponent(typeof(GuiPad));
		padRightPad=(GuiPad)GameObject.Find("RightPad").GetComponent(typeof(GuiPad));
		buttonCamera=(GuiButton)GameObject.Find("CameraButton").GetComponent(typeof(GuiButton));
		buttonPause=(GuiButton)GameObject.Find("PauseButton").GetComponent(typeof(GuiButton));
		buttonFire=(GuiButton)GameObject.Find("FireButton").GetComponent(typeof(GuiButton));
		buttonCanadair=(GuiButton)GameObject.Find("CanadairButton").GetComponent(typeof(GuiButton));
		
		//enable Gyro
		if(Config.Pad==0){
			// Only tilt mode fetches the InputGyro, so inGyro is used only where Config.Pad is 0.
			inGyro=(InputGyro)gameObject.GetComponent(typeof(InputGyro));
			inGyro.StartMe();
		}
	}
	
	
	public void UpdateMe(PlayerMove playerMove){	
		//Axe Y
		int maxi = Input.touchCount;
		if(maxi >0){
			for(int i=0; i<maxi; i++){
				Touch touch = Input.GetTouch(i);
				padLeftPad.UpdateMe(touch);
				if(Config.Pad!=0)
					padRightPad.UpdateMe(touch);
				
		
				// The fire button listens only for TypeSB 0, and the action button for 0, 1, 3, 4
				// and 5; other types feed neither.
				switch(Config.currentMISSION.TypeSB){	
					case 0:
					buttonFire.UpdateMe(touch);
					buttonCanadair.UpdateMe(touch);
					break;
					
					case 1:
					buttonCanadair.UpdateMe(touch);
					break;
					
					case 3:
					buttonCanadair.UpdateMe(touch);
					break;
					
					case 5:
					buttonCanadair.UpdateMe(touch);
					break;
					
					case 4:
					buttonCanadair.UpdateMe(touch);
					break;
				}
				
				
				buttonCamera.UpdateMe(touch);
				buttonPause.UpdateMe(touch);
				padCenterPad.UpdateMe(touch);

			}
		}else{
			// With no touches, tilt mode continues so the gyro keeps steering; pad modes stop
			// here.
			if(Config.Pad!=0)
				return;
		}
		
		
		
		//Move on Gyro
		if(Config.Pad==0){
			
				inGyro.UpdateMe();

		}
		
		
		if(padLeftPad.status!=0){
		
			// A released pad is reset first, so its position is zero and the calls below stop
			// movement on that axis.
			if(padLeftPad.status == 5)
				padLeftPad.ResetPad();
			playerMove.Altitude(padLeftPad.position.y);	
			
			// Pad 2 makes the left pad turn and the right pad strafe; otherwise it is the reverse.
			if(Config.Pad==2)
				playerMove.Tourner(padLeftPad.position.x);
			else playerMove.Strafe(padLeftPad.position.x);
		}
		
		

		if(Config.Pad!=0){
			if(padRightPad.status!=0){
				
				if(padRightPad.status == 5)
					padRightPad.ResetPad();
				
				if(Config.Pad==2)
					playerMove.Strafe(padRightPad.position.x);
				else playerMove.Tourner(padRightPad.position.x);
				playerMove.Avancer(padRightPad.position.y);
			}
		}else {
			
			
			// Dead zone: tilt under 0.1 of full range sends 0, and roll is negated before Avancer.
			if(Mathf.Abs(inGyro.pitch)>0.1f)
				playerMove.Tourner(inGyro.pitch);
			else playerMove.Tourner(0);
			
			if(Mathf.Abs(inGyro.roll)>0.1f)
				playerMove.Avancer(-inGyro.roll);
			else playerMove.Avancer(0);

		}
		
		


		
		if(padCenterPad.status!=0){
			// A press stores the start point and time; previous is seeded so the first drag frame
			// measures from the start point.
			if(padCenterPad.status==1){
				demiTourOldX=padCenterPad.position.x;
				demiTourOldY=padCenterPad.position.y;
				timeBTWdemiTour=Time.time;

				previousX=demiTourOldX;
				previousY=demiTourOldY;
				
				playerMove.ResetView(false);
			}else if(padCenterPad.status==5){
				
				// Uses the same quick-swipe U-turn rule as the mouse (under 0.3 s, vertical drift
				// under 20% of height, horizontal travel over 10% of width), measured in pixel
				// coordinates.
				if(Time.time-timeBTWdemiTour<0.3f){
			
					float dY=Mathf.Abs(padCenterPad.position.y-demiTourOldY)/Screen.height;
					if(dY<0.2f){
						float dx=Mathf.Abs(padCenterPad.position.x-demiTourOldX)/Screen.width;
						if(dx>0.1f){
							if(padCenterPad.position.x > demiTourOldX){
								playerMove.Uturn(1);
							}else playerMove.Uturn(-1);
						}
					}
				}
				playerMove.ResetView(true);
				// The reset returns status to 0, so the release is handled in one frame only.
				padCenterPad.ResetPad();
			}else if(padCenterPad.status==2){
				
				float x=padCenterPad.position.x-previousX;
				float y=padCenterPad.position.y-previousY;
			
				if(previousY!=0){
					playerMove.RotateView(-y*TOUCH_SCALE_FACTOR, x*TOUCH_SCALE_FACTOR);
				}
				previousX=padCenterPad.position.x;
				previousY=padCenterPad.position.y;
			}
		}
		

		
		//Bouton cam
		if(buttonCamera.status!=0){
			// Status 1 lasts until the finger's next Moved or Stationary update sets 2, so there
			// is one action per press; status 5 is cleared to 0.
			if(buttonCamera.status==1)
				playerMove.ZoomCamera();
			else if(buttonCamera.status==5)
				buttonCamera.ResetButton();
		}
		
		//Bouton pause
		if(buttonPause.status!=0){
			if(buttonPause.status==1)
				playerMove.Pause();
			else if(buttonPause.status==5)
				buttonPause.ResetButton();
		}

		//bouton tir :: uniquement pour le menu
		if(Config.currentMISSION.TypeSB==0 && buttonFire.status!=0){
			if(buttonFire.status==1){
				// leftright 1, the button's right half, fires a rocket; 0 fires the gun.
				if(buttonFire.leftright==1)
					playerMove.FireRocket();
				else playerMove.FireGun();
			}else if(buttonFire.status==5)
				buttonFire.ResetButton();
		}
		
		//bouton canadair/bateau/treuil...
		if(buttonCanadair.status!=0){
			if(buttonCanadair.status==5)
				buttonCanadair.ResetButton();
			else if(buttonCanadair.status==1){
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
					
					//cas du tuto
					case 0:
						playerMove.Tuto();
					break;
				}
			}
		}
		
		
	}
}
