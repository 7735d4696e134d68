/*
 * Self-propelled projectile that FixedUpdate accelerates along its forward axis, up to
 * MAX_VITESSE, until its first collision, after which gravity takes over. Hitting a layer-8 object
 * spawns explosion effects and destroys the rocket, and every rocket is destroyed after 7 seconds.
 * Bounce sounds are limited to two, at least 0.25 s apart.
 */
using UnityEngine;

public class Rocket : MonoBehaviour {


	private Transform thisTransform;
	private Rigidbody thisRigidbody;
	public Transform objModele;
	
	private float forceZ = 30;
	private float MAX_VITESSE = 30;


	private bool ALife;

	private float vitesseZ;

	public ImpactRocket impactRocket;
	public Transform rocketExplosion;

	public AudioClip audioExplosion;
	public AudioClip audioPlop;
	public AudioSource thisAudio2;
	


	private int nbSoundPlop;

	private float timeBTW2Plop;




	void Start () {

		thisTransform = transform;
		thisRigidbody = rigidbody;

		Destroy(gameObject, 7);
		
		thisRigidbody.useGravity = false;	

		ALife = true;

		vitesseZ = 0;


		timeBTW2Plop = 0;
	}
	

	void FixedUpdate () {

		
		if(timeBTW2Plop < 0.25f)
			timeBTW2Plop += Time.fixedDeltaTime;

		if(!ALife)
			return;

		// Speed grows by 30 per second, so the cap of 30 is reached after one second of fixed
		// steps.
		vitesseZ += forceZ *Time.fixedDeltaTime;

		Vector3 velocity=thisTransform.forward * vitesseZ; 

		float velocity_magnitude =velocity.magnitude;


		if (velocity_magnitude > MAX_VITESSE) 
				velocity *= (MAX_VITESSE / velocity_magnitude);


		thisRigidbody.velocity = velocity;


	}


	void OnTriggerEnter(Collider check) {
		
		if(check.gameObject.layer == 4) { //surface
			// Setting the count to 10 exceeds the limit of 2, which silences bounce sounds after
			// the rocket touches a layer-4 trigger.
			nbSoundPlop = 10; //pour pas son dans L'eauPlop

		}
		
	}



	void OnCollisionEnter(Collision check) {

		if(nbSoundPlop < 2 && timeBTW2Plop >= 0.25f) {
			thisAudio2.clip = audioPlop;
			thisAudio2.Play();
			nbSoundPlop ++;
			
			timeBTW2Plop = 0;
			
		}


		if(ALife) {

			if(check.gameObject.layer == 8) { //Helico

				thisAudio2.PlayOneShot(audioExplosion);


				Instantiate(rocketExplosion, thisTransform.position, thisTransform.rotation);


				Instantiate(impactRocket);

				Destroy(gameObject);

			}


			// Any first collision, not only one with layer 8, ends propulsion, and FixedUpdate
			// returns early from then on.
			ALife = false;

			thisRigidbody.useGravity = true;


		}
				 
	}

	void downAlpha() {

		Color tmpColor = objModele.renderer.material.color;
		
		tmpColor.a -= 0.5f * Time.deltaTime;
		
		if(tmpColor.a <= 0)
			Destroy(gameObject);
		else
			objModele.renderer.material.color = tmpColor;

	}
	
}
