/*
 * Reports each frame, through Status, how a press on a text label is going: 1 when a press starts
 * on it, 3 when released on it, 4 when the finger slides off or lifts elsewhere, 0 otherwise.
 * Android uses touches with finger tracking, and other platforms use the mouse.
 */
using UnityEngine;

public class MenuText : MonoBehaviour {
	/*On run sur une methode pour recuperer un status control*/
	
	public GUIText myGui;
	public int Status;
	private int lastFingerId=-1;

	void Start () {
		myGui=(GUIText)GetComponent(typeof(GUIText));
		Status=0;
	}
	
	public void UpdateMe () {
		Status=testHit();
	}
	/*
		1 : switch in collider
		3 : fire!
		4 : switch off collider
	*/
	
	
	int testHit(){		
		if(Application.platform==RuntimePlatform.Android){
			/*Touch*/
			for (int i = 0; i < Input.touchCount; i ++) {
				Touch t = Input.GetTouch(i);
				
				if (t.phase == TouchPhase.Began && myGui.HitTest(t.position)) {
					
					lastFingerId = t.fingerId;
					// The first matching touch decides the result; later touches in this frame are
					// not checked.
					return 1;
					
				}else if (lastFingerId==t.fingerId){
					if(t.phase == TouchPhase.Moved || t.phase == TouchPhase.Stationary){
						if(myGui.HitTest(t.position)==false){
							// Leaving the label drops the finger, so sliding back onto it does not
							// re-arm it.
							lastFingerId=-1;
							return 4;
						}

					}else {
						lastFingerId=-1;
						if(t.phase == TouchPhase.Ended && myGui.HitTest(t.position))
							return 3;
						return 4;
					}
				}
			}
		}else{
			/*Mouse.This works also on mobile!*/
			if (Input.GetMouseButtonDown(0) && myGui.HitTest(Input.mousePosition)) {
				return 1;
			}
			
			if (Input.GetMouseButtonUp(0) && myGui.HitTest(Input.mousePosition)) {
				return 3;
			}
			
			if (Input.GetMouseButtonUp(0) && !myGui.HitTest(Input.mousePosition)) {
				return 4;
			}
		}
		
		return 0;
	}
}
