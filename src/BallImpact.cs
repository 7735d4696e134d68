/*
 * Plays a sound when the body hits layer 12, louder with higher vertical velocity; the first
 * collision of any kind also turns a kinematic body dynamic.
 */
using UnityEngine;

public class BallImpact : MonoBehaviour
{
	private AudioSource myAudio;
	private Rigidbody parentRigid;
	private float aVolume = 0.4f;

	private void Start()
	{
		this.myAudio = base.audio;
		this.parentRigid = base.rigidbody;
	}

	private void OnCollisionEnter(Collision check)
	{
		if (this.parentRigid.isKinematic) { this.parentRigid.isKinematic=false; }		
		
		if (check.gameObject.layer==12) { // terrain
						
			// A y velocity of 2 gives 0.4; any y of 1 or less is silent.
			float vol = this.parentRigid.velocity.y * aVolume - aVolume;
			
			if (vol > 1){ vol=1;	
			} else if (vol < 0) { vol=0;
			}	
			
			this.myAudio.volume=vol;
			this.myAudio.Play();
			
		}


	}
}
