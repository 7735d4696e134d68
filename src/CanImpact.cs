/*
 * Plays a hit sound when this trigger enters layer 12 or 13 while Config.Step is 1, with volume
 * from the parent rigidbody's speed and a 0.3 s cooldown between sounds. Contacts with a CanMagnet
 * whose isConnect is true are ignored.
 */
using UnityEngine;

public class CanImpact : MonoBehaviour
{
	private AudioSource myAudio;
	private Rigidbody parentRigid;
	private float timeBTWlast;
	private float aVolume = 0.25f;

	private void Start()
	{
		this.timeBTWlast = 0f;
		this.myAudio = base.audio;
		this.myAudio.volume=0.6f;
		// Speed is read from the parent's Rigidbody, so this object needs a parent.
		this.parentRigid = base.transform.parent.rigidbody;
	}

	private void Update()
	{
		if (this.timeBTWlast > 0f){ this.timeBTWlast -= Time.deltaTime;}
	}

	private void OnTriggerEnter(Collider check)
	{
		if (Config.Step != 1) return;
		
		if (check.CompareTag("DockerCan")) {
			CanMagnet cp=(CanMagnet)check.GetComponent(typeof(CanMagnet));
			if (cp!=null) {
				if (cp.isConnect==true) return;
			}
		} else if (check.CompareTag("DockerCan2")) {
			CanMagnet cp=(CanMagnet)check.transform.parent.GetComponent(typeof(CanMagnet));
			if (cp!=null) {
				if (cp.isConnect==true) return;
			}
		}
		


		if (check.gameObject.layer==12 || check.gameObject.layer==13) { // terrainCollider ou obstacleNoshoot
			if (this.timeBTWlast > 0f) { return; }
			
			// A speed of 2 gives 2*0.25-0.25+0.2 = 0.45, which is then kept within 0 to 0.8.
			float vol = this.parentRigid.velocity.magnitude * aVolume - aVolume + 0.2f;
			
			if (vol > 0.8F){ vol=0.8F;	
			} else if (vol < 0) { vol=0;
			}	
			
			this.myAudio.volume=vol;

			
			this.myAudio.Play();
			this.timeBTWlast = 0.3f;
		}
	}
}
