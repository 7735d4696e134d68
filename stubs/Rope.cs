// Stand-in for the rope asset the docker missions use (QuickRope2 and RopeAttachmentJointType).
// The rope is a list of joint objects set by the scene; an attached object hangs from its joint and
// follows it each fixed step, a detached one falls free again under its own rigidbody.
using System.Collections.Generic;
using UnityEngine;

public enum RopeAttachmentJointType { Fixed, Hinge }

public class QuickRope2 : MonoBehaviour
{
	public List<GameObject> Joints = new List<GameObject>();
	readonly Dictionary<GameObject, int> attached = new Dictionary<GameObject, int>();

	public void AttachObject(GameObject go, int jointIndex, bool centerOnJoint)
	{
		attached[go] = jointIndex;
		if (go.rigidbody != null) {
			go.rigidbody.isKinematic = true;
			go.rigidbody.velocity = Vector3.zero;
		}
	}

	public void DetachObject(GameObject go)
	{
		if (!attached.Remove(go)) return;
		if (go.rigidbody != null) go.rigidbody.isKinematic = false;
	}

	void FixedUpdate()
	{
		foreach (KeyValuePair<GameObject, int> a in attached)
			a.Key.transform.position = Joints[a.Value].transform.position - new Vector3(0, 0.5f, 0);
	}
}
