using UnityEngine;

/// <summary>
/// A target the machine gun pushes off; isLeft, set in the scene, picks the side it falls to, and
/// once is set by the first hit.
/// </summary>
public class CibleInit : MonoBehaviour {

	public bool isLeft;
	public bool once;

	public void setHit () {
		once = true;
	}
}
