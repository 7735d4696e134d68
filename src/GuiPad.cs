/*
 * Tracks one finger on an on-screen pad, as the button does, and also reports a position. With
 * Normalize set, the position is the finger's offset from the zone centre, scaled to -1..1 on each
 * axis; otherwise it is in raw screen pixels. StartMe must run before UpdateMe, because the pad
 * stays inactive until StartMe is called.
 */
using UnityEngine;

public class GuiPad : MonoBehaviour {
	
	private GUITexture myGui;
	
	private Vector2 guiCenter;
	public Vector2 position;
	public Rect touchZone;
	
	private int lastFingerId=-1;
	
	public int status=0;
	public bool Normalize=false;
	private bool isActive=false;

	public void StartMe () {
		isActive=true;
		myGui=(GUITexture)GetComponent(typeof(GUITexture));
		touchZone	= myGui.pixelInset;
		touchZone.x += transform.position.x * Screen.width;
		touchZone.y += transform.position.y * Screen.height;
		
		guiCenter = new Vector2((touchZone.x + touchZone.width * 0.5f),	(touchZone.y + touchZone.height * 0.5f) );	
	}
	
	public void ResetPad(){
		lastFingerId=-1;
		status=0;
		position=Vector2.zero;
	}

	public void UpdateMe(Touch touch){
		if(isActive==false)return;
		if (touch.phase == TouchPhase.Began && touchZone.Contains(touch.position)) {
			status=1;
			lastFingerId = touch.fingerId;
		}else if (lastFingerId==touch.fingerId){
			if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)
				status=2;
			else status=5;			
		}else return;
		
		// The ending touch also updates position, so with status 5 it holds the release point.
		if(Normalize==true){
			
			// Example: zone x 0 and width 200 put the centre at 100; a touch at x 150 gives 50/100
			// = 0.5, and one at 250 clamps to 1.
			position.x=Mathf.Clamp((touch.position.x - guiCenter.x) / (touchZone.width / 2),-1f,1f);
			position.y=Mathf.Clamp(            (touch.position.y - guiCenter.y) / (touchZone.height / 2),-1f,1f);
		}else{
			position.x=touch.position.x;
			position.y=touch.position.y;
			
		}
	}
	
	public void setActive(bool b){
		isActive=b;
		if(b==false)
			ResetPad();
	}



}
