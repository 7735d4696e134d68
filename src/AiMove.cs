using UnityEngine;

/// <summary>
/// Motion of the AI copter: turn, climb and forward speeds ease toward the commands it is given and
/// move it along its heading; AllStop stops it.
/// </summary>
public class AiMove : MonoBehaviour {

	public float vitesseX;
	public float vitesseY;
	public float vitesseZ;

	// Under the player's own top speeds, so that the player can keep up.
	private float MAX_TURN = 50f;
	private float MAX_CLIMB = 4f;
	private float MAX_FORWARD = 7f;

	private Transform thisTransform;

	void Awake () {
		thisTransform = transform;
	}

	/// <summary>
	/// turn, climb and forward are -1..1; called once a frame.
	/// </summary>
	public void Move (float turn, float climb, float forward) {
		float dt = Time.deltaTime;
		vitesseX = Mathf.MoveTowards(vitesseX, turn * MAX_TURN, MAX_TURN * 2 * dt);
		vitesseY = Mathf.MoveTowards(vitesseY, climb * MAX_CLIMB, MAX_CLIMB * 2 * dt);
		vitesseZ = Mathf.MoveTowards(vitesseZ, forward * MAX_FORWARD, MAX_FORWARD * dt);
		thisTransform.eulerAngles = new Vector3(0, thisTransform.eulerAngles.y + vitesseX * dt, 0);
		thisTransform.position += thisTransform.forward * vitesseZ * dt + Vector3.up * vitesseY * dt;
	}

	public void AllStop () {
		vitesseX = 0;
		vitesseY = 0;
		vitesseZ = 0;
	}
}
