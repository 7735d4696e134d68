/*
 * Unlocks the secret mission when a layer-8 collider enters: it saves the flag to PlayerPrefs and
 * Config, hides the renderer and shows a message, and it disables itself at start if the mission
 * is already unlocked.
 */
using UnityEngine;

public class PieceSecret : MonoBehaviour {

	Write myWrite;

	void Start () {

		myWrite = GameObject.Find("Main Camera").GetComponent(typeof(Write)) as Write;


		if(Config.showSecretMission) {
			gameObject.SetActive(false);
		}

	}

	void OnTriggerEnter(Collider check) {

		if(Config.showSecretMission)
			return;

		if(check.gameObject.layer == 8) { //Helico

			audio.Play();


			PlayerPrefs.SetInt ("showSecretMission", 1);
			Config.showSecretMission = true;

			renderer.enabled = false;


			myWrite.ecrire("Secret Mission Unlocked !", string.Empty, 8f, 1, 1);

		}

	}
	
}
