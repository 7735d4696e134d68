using UnityEngine;

/// <summary>
/// Serializable, so Unity shows and saves these fields when a component holds them.
/// </summary>
[System.Serializable]
public class RopeAttachedObject
{

	public GameObject			go;		// Gameobject to attach to the rope
	public RopeAttachmentJointType  	jointType;	// Joint type to use when attaching
	public int				jointIndex;	// Index of the rope point to attach to
	
	public Joint			jointRef;	// Runtime reference to the created joint
	public Vector3		hingeAxis = Vector3.forward;	// Axis for hinge joint
}
