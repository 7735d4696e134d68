using UnityEngine;

/// <summary>
/// Flight of the copter on "Apache": vitesseX turn (degrees a second), vitesseY climb, vitesseZ
/// forward and vitesseXZ sideways ease toward the -1..1 controls PlayerMove hands on; makeDemiTour is
/// the side of a half turn under way, or 0.
/// </summary>
public class CopterPhysique : MonoBehaviour {

	public float vitesseX;
	public float vitesseY;
	public float vitesseZ;
	public float vitesseXZ;
	public int makeDemiTour;

	//commandes -1..1
	public float forceX;
	public float forceY;
	public float forceZ;
	public float forceXZ;

	private float MAX_TURN = 60f;
	private float MAX_CLIMB = 6f;
	private float MAX_FORWARD = 10f;
	private float MAX_STRAFE = 6f;
	private float DEMITOUR_SPEED = 180f;
	/// <summary>
	/// Speed into the surface over which a hit explodes the copter; a landing at full descent stays
	/// under it.
	/// </summary>
	private float HARD_HIT = 8f;
	private float demiTourDone;

	private Transform thisTransform;
	private Rigidbody thisRigidbody;
	private HeliFailed myHeliFailed;

	void Awake () {
		thisTransform = transform;
		thisRigidbody = rigidbody;
	}

	void Start () {
		myHeliFailed = (HeliFailed)GameObject.Find("HeliFailed").GetComponent(typeof(HeliFailed));
	}

	/// <summary>
	/// One physics step. In Step 1 or 5 the speeds reach the controls in half a second; after a
	/// failure (Step 2) the speeds HeliFailed gave are kept; otherwise the copter holds still.
	/// </summary>
	public void FixedUpdateMe () {
		float dt = Time.fixedDeltaTime;
		if (Config.Step == 1 || Config.Step == 5) {
			vitesseX = Mathf.MoveTowards(vitesseX, forceX * MAX_TURN, MAX_TURN * 2 * dt);
			vitesseY = Mathf.MoveTowards(vitesseY, forceY * MAX_CLIMB, MAX_CLIMB * 2 * dt);
			vitesseZ = Mathf.MoveTowards(vitesseZ, forceZ * MAX_FORWARD, MAX_FORWARD * 2 * dt);
			vitesseXZ = Mathf.MoveTowards(vitesseXZ, forceXZ * MAX_STRAFE, MAX_STRAFE * 2 * dt);
		}
		else if (Config.Step != 2) {
			if (!thisRigidbody.isKinematic) thisRigidbody.velocity = Vector3.zero;
			return;
		}

		float turn = vitesseX * dt;
		if (makeDemiTour != 0) {
			float demi = Mathf.Min(DEMITOUR_SPEED * dt, 180 - demiTourDone);
			demiTourDone += demi;
			turn += demi * makeDemiTour;
			if (demiTourDone >= 180) {
				demiTourDone = 0;
				makeDemiTour = 0;
			}
		}
		thisTransform.eulerAngles = new Vector3(0, thisTransform.eulerAngles.y + turn, 0);

		if (!thisRigidbody.isKinematic) {
			thisRigidbody.velocity = thisTransform.forward * vitesseZ + thisTransform.right * vitesseXZ + Vector3.up * vitesseY;
		}
	}

	/// <summary>
	/// Stops the copter: controls, speeds and half turn; stopBody stops the rigidbody too.
	/// </summary>
	public void Reset (bool stopBody) {
		ResetForce();
		makeDemiTour = 0;
		demiTourDone = 0;
		if (stopBody && !thisRigidbody.isKinematic) {
			thisRigidbody.velocity = Vector3.zero;
			thisRigidbody.angularVelocity = Vector3.zero;
		}
	}

	public void ResetForce () {
		forceX = 0;
		forceY = 0;
		forceZ = 0;
		forceXZ = 0;
		vitesseX = 0;
		vitesseY = 0;
		vitesseZ = 0;
		vitesseXZ = 0;
	}

	void OnTriggerEnter (Collider check) {
		if (check.gameObject.layer == 4 && Config.Step == 1) { //eau
			myHeliFailed.failedFin(1);
		}
	}

	/// <summary>
	/// A rocket's hit is no crash: the rocket makes its own explosion and crack.
	/// </summary>
	void OnCollisionEnter (Collision check) {
		if (Config.Step == 1 && check.gameObject.GetComponent(typeof(Rocket)) == null
			&& Mathf.Abs(Vector3.Dot(check.relativeVelocity, check.contacts[0].normal)) > HARD_HIT) {
			myHeliFailed.failedFin(0);
		}
	}
}
