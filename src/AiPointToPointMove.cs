using UnityEngine;

/// <summary>
/// Steers the AI copter toward a goal through AiMove, from the angle and distances Param2Point
/// gives.
/// </summary>
public class AiPointToPointMove : MonoBehaviour {

	private Param2Point myParam2Point;
	private AiMove aiMove;
	private Transform thisTransform;

	void Awake () {
		myParam2Point = new Param2Point();
		aiMove = (AiMove)GetComponent(typeof(AiMove));
		thisTransform = transform;
	}

	/// <summary>
	/// Flies one frame toward goal: turns to face it, slows in sharp turns, climbs or sinks to its
	/// height; answers the distance left.
	/// </summary>
	public float go (Vector3 goal) {
		myParam2Point.calculParam(thisTransform.position, goal, thisTransform.eulerAngles.y);
		float turn = Mathf.Clamp(myParam2Point.angleXZ / 30f, -1f, 1f);
		float climb = Mathf.Clamp(myParam2Point.distanceY / 3f, -1f, 1f);
		float forward = 1f - Mathf.Min(Mathf.Abs(myParam2Point.angleXZ) / 90f, 0.8f);
		aiMove.Move(turn, climb, forward);
		return myParam2Point.maxDistance();
	}
}
