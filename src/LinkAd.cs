/*
 * When a layer-8 object collides with this one, it plays its sound and one second later opens a
 * store page chosen by HelidroidNb; values other than 1 or 2 open nothing.
 */
using UnityEngine;
using System.Collections;

public class LinkAd : MonoBehaviour {
	public int HelidroidNb;

	void Start() {
		audio.volume = 0.8f;
	}
	
	void OnCollisionEnter(Collision check) {

		if(check.gameObject.layer == 8) { //Helico
			audio.Play();
			StartCoroutine (OpenStoreLink());
		}

	}

	IEnumerator OpenStoreLink() {
		yield return new WaitForSeconds(1);
		if(HelidroidNb == 1)
			Application.OpenURL("market://details?id=com.example.helidroid_full");
		else if(HelidroidNb == 2)
			Application.OpenURL("market://details?id=com.example.helidroid_battle");
	}
}
