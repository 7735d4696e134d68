/*
 * Blinks this object's light in a loop, turning it white 0.4 s after each switch to red and red
 * again 0.9 s after that; trigger is true while it waits to turn white.
 */
using UnityEngine;

public class LedWarn : MonoBehaviour {

	private Light mylight;
	private bool trigger;
	private float wait1sec;

	void Start () {
		mylight = transform.light;
		trigger = true;
		wait1sec = 0;
	}
	
	// Update is called once per frame
	void Update () {

		wait1sec += Time.deltaTime;

		if(trigger) {
			if(wait1sec >= 0.4f) {
				mylight.color = Color.white;
				trigger = false;
				wait1sec = 0;
			}
		}
		else {
			if(wait1sec >= 0.9f) {
				mylight.color = Color.red;
				trigger = true;
				wait1sec = 0;
			}

		}
	}
}
