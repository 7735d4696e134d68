using UnityEngine;

public class testAdmob : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	/// <summary>
	/// Three stacked buttons in the bottom-right corner, sized at 10% of screen height and their
	/// height plus 12px apart (60px on a 480px screen). Their click handlers are empty.
	/// </summary>
	void OnGUI () {
		float buttonWidth = Screen.height*0.1f;
		float buttonHeight=Screen.height*0.1f;
		
		if(GUI.Button(new Rect(Screen.width-buttonWidth-10,Screen.height-buttonHeight-40,buttonWidth,buttonHeight), "show")){
			
		}
		
		if(GUI.Button(new Rect(Screen.width-buttonWidth-10,Screen.height-buttonHeight-40-(buttonHeight+12),buttonWidth,buttonHeight), "reload")){
			
		}
		
		if(GUI.Button(new Rect(Screen.width-buttonWidth-10,Screen.height-buttonHeight-40-2*(buttonHeight+12),buttonWidth,buttonHeight), "hide")){
			
		}
	}
}
