/*
 * Spins this object about its local z axis; Start resets the speed to rotationSpeedInit, and
 * callers can set it relative to that or directly.
 */
using UnityEngine;

public class RotateZ : MonoBehaviour {

	private Transform thisTransform;

	public float rotationSpeedInit = 400;
	public float rotationSpeed = 400;

	void Start () {

		thisTransform = transform;
		setSpeed(0);

	}
	

	void Update () {

			thisTransform.Rotate(new Vector3(0, 0, rotationSpeed * Time.deltaTime));

	}

	public void setSpeed(float input) {

		// Each unit of input adds 150, so input -1 with the default 400 gives 250.
		rotationSpeed = rotationSpeedInit + input * 150;

	}

	public float getSpeed() {

		return rotationSpeed;
	}

	public void setSpeedAbs(float speed) {
		rotationSpeed = speed;
	}

}
