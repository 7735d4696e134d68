/*
 * Plays its sound when hit by a layer-8 or layer-9 object, but only while its local x rotation is
 * within 10 degrees of zero.
 */
using UnityEngine;

public class SecretBloc : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}

    void OnCollisionEnter(Collision check) {

		if(check.gameObject.layer == 8 || check.gameObject.layer == 9) {

			if(transform.localRotation.eulerAngles.x < 10 || transform.localRotation.eulerAngles.x > 350)
				audio.Play();

		}

	}

}
