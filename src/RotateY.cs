/*
 * Spins this object about its local y axis; setSpeed sets the speed relative to rotationSpeedInit
 * and setSpeedAbs sets it directly.
 */
using UnityEngine;

public class RotateY : MonoBehaviour {

	private Transform thisTransform;

	public float rotationSpeedInit = 400;
	public float rotationSpeed = 400;

	void Start () {

		thisTransform = transform;
		setSpeed(0);

	}
	

	void Update () {


			
			thisTransform.Rotate(new Vector3(0, rotationSpeed * Time.deltaTime, 0));

	}

	public void setSpeed(float input) {
		
			// Each unit of input adds 200 degrees per second, so input 0.5 with the default 400
			// gives 500.
			rotationSpeed = rotationSpeedInit + input * 200;

	}

	public float getSpeed() {

		return rotationSpeed;
	}

	public void setSpeedAbs(float speed) {
		rotationSpeed = speed;
	}

}
