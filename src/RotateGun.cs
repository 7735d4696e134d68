/*
 * Spins this object about its local z axis at rotationSpeed degrees per second, scaled by frame
 * time.
 */
using UnityEngine;

public class RotateGun : MonoBehaviour {


	private Transform thisTransform;

	public float rotationSpeed = 100;

	void Start () {

		thisTransform = transform;

	}
	

	void Update () {

		
		thisTransform.Rotate(new Vector3(0, 0, rotationSpeed * Time.deltaTime));
		
		
	}
}
