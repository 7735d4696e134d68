using UnityEngine;

public class test : MonoBehaviour {

	// Use this for initialization
	void Start () {

		Config.test = 0;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI() {

		// Both buttons show Config.test; the top one adds 0.1 and the lower one subtracts 0.1.
		if(GUI.Button(new Rect(10, 10, 100, 50), Config.test.ToString())) {
			
			Config.test += 0.1f;
			
		}

		if(GUI.Button(new Rect(10, 70, 100, 50), Config.test.ToString())) {
			
			Config.test -= 0.1f;
			
		}
		
	}
}
