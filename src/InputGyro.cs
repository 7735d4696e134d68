/*
 * Turns the accelerometer into tilt values. Pitch and roll become angle-like numbers, roll is made
 * relative to a stored default, and both are then clamped and scaled to -1..1.
 */
using UnityEngine;

public class InputGyro : MonoBehaviour {
	public float defaultRoll=0;
	
	public float pitch;
	public float roll;
	private float pitchReal;
	private float rollReal;
	
	public void StartMe(){

	}
	
	public void UpdateMe(){
		getNormalizeGyroValue();
		
		// While Config.Step is 5, the default follows the current roll every frame, so roll reads
		// 0.
		if(Config.Step==5)ResetRoll();
		
		// Wraps roll to -180..180; for example, rollReal -170 with default 30 gives -200, which
		// becomes 160.
		roll=rollReal-defaultRoll;
		
		if(roll>180)roll=-360+roll;
		else if(roll<-180)roll=360+roll;
		
		pitch=pitchReal;	
		
		if(pitch<-25)
			pitch=-25;
		else if(pitch >25)
			pitch=25;
		
		if(roll<-20)
			roll=-20;
		else if(roll >20)
			roll=20;
		
		pitch=pitch/25;
		roll=roll/20;
	}
	
	private void getNormalizeGyroValue(){
		Vector3 acceleration = Input.acceleration * 90;
		
		pitchReal=acceleration.x;
		rollReal=-acceleration.y;
		
		if(rollReal>0 && acceleration.z>0){
			rollReal=180-rollReal;
		}else if(rollReal<0 && acceleration.z>0){
			rollReal=-180-rollReal;
		}
	}
	
	public void ResetRoll(){
		defaultRoll=rollReal;
	}
}
