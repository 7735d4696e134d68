using UnityEngine;

public class testAdmob : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	/// <summary>
	/// Three stacked buttons in the bottom-right corner, sized at 10% of screen height and 60px
	/// apart. Their click handlers are empty.
	/// </summary>
	void OnGUI () {
		float buttonWidth = Screen.height*0.1f;
		float buttonHeight=Screen.height*0.1f;
		
		if(GUI.Button(new Rect(Screen.width-buttonWidth-10,Screen.height-buttonHeight-40,buttonWidth,buttonHeight), "show")){
			
		}
		
		if(GUI.Button(new Rect(Screen.width-buttonWidth-10,Screen.height-buttonHeight-100,buttonWidth,buttonHeight), "reload")){
			
		}
		
		if(GUI.Button(new Rect(Screen.width-buttonWidth-10,Screen.height-buttonHeight-160,buttonWidth,buttonHeight), "hide")){
			
		}
	}
}
