using UnityEngine;

/// <summary>
/// Settings for the camera leg that starts at this waypoint.
/// </summary>
public class IntroCamInit : MonoBehaviour {
	
	public float Speed = 1.2f;
	public float Wait = 0.9f;
	public string Write = string.Empty;
	public float WriteSec = 3;
	/// <summary>
	/// Chooses the short or long turn in IntroCam.normalizeAngle.
	/// </summary>
	public bool shortAngle =true; //jump to the rigth pos?
	
}
