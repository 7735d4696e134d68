/*
 * Plays an impact sound when this object hits a layer-12 object while Config.Step is 1, at most
 * twice and at least 0.25 s apart.
 */
using UnityEngine;

public class DetailImpact : MonoBehaviour {

	
	private AudioSource myAudio;

	private int nbSoundPlop;
	private float timeBTW2Plop;

	// Use this for initialization
	void Start () {
		myAudio = audio;

		nbSoundPlop = 0;

		timeBTW2Plop = 0;

		myAudio.volume = 0.9f;
	}
	
	// Update is called once per frame
	void Update () {

		// The timer stops growing at 0.25, which is enough to pass the spacing test.
		if(timeBTW2Plop < 0.25f)
			timeBTW2Plop += Time.deltaTime;
		
	}

	void OnCollisionEnter(Collision check) {

		if(Config.Step != 1)
			return;

		if(check.gameObject.layer == 12) { //DetailForPlop
			
			if(nbSoundPlop < 2 && timeBTW2Plop >= 0.25f) {
				
				myAudio.Play();
				nbSoundPlop ++;
				
				timeBTW2Plop = 0;
				
			}
		}
		
	}
}
