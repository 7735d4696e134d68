/*
 * Turns touches into a press state for one on-screen button. StartMe converts the texture's inset
 * into a screen-pixel zone, then UpdateMe is fed each touch and follows only the finger that began
 * inside that zone.
 */
using UnityEngine;

public class GuiButton : MonoBehaviour {
	
	private GUITexture myGui;

	public Rect touchZone;
	
	private int lastFingerId=-1;
	
	public int status=0;
	public int leftright=0;
	private bool isActive=true;

	public void StartMe () {
		isActive=true;
		myGui=(GUITexture)GetComponent(typeof(GUITexture));
		
		touchZone	= myGui.pixelInset;
		touchZone.x += transform.position.x * Screen.width;
		touchZone.y += transform.position.y * Screen.height;
	}
	
	public void ResetButton(){
		lastFingerId=-1;
		status=0;
	}
	
	public void UpdateMe(Touch touch){
		if(isActive==false)return;
		if (touch.phase == TouchPhase.Began && touchZone.Contains(touch.position)) {
			// Status is 1 on the press, 2 while that finger is held and 5 after it ends; callers
			// set it back to 0.
			status=1;
			lastFingerId = touch.fingerId;
			if((touch.position.x-touchZone.x)<touchZone.width/2) leftright=0;
			else leftright=1;
		}else if (lastFingerId==touch.fingerId){
			if(touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)
				status=2;
			else status=5;			
		}else return;
	}
	
	public void setActive(bool b){
		isActive=b;
		if(b==false)
			ResetButton();
	}

}
