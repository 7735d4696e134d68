using UnityEngine;

public class CanMove : MonoBehaviour
{
	private float lastRotate;
	private float currentRotate;
	private float delta;
	
	AudioSource myAudio;
	
	/// <summary>
	/// aVolume is 1/4.4 and aPitch is 1.5/22.
	/// </summary>
	private float aVolume = 0.22727272f;
	private float aPitch = 0.06818182f;
	// pour 1 range de 1 à 22

	private void Start()
	{
		myAudio=base.audio;
	}

	private void FixedUpdate()
	{
		// Frames at exactly 0, 90 or 270 degrees are skipped and keep the previous delta.
		if (transform.localEulerAngles.x!=90 && transform.localEulerAngles.x!=270 && transform.localEulerAngles.x!=0) {
			this.lastRotate = this.currentRotate;
			this.currentRotate = transform.localEulerAngles.x;	
			// delta is the per-step change in x angle scaled to a 60 Hz rate. Jumps over 180 are
			// folded back before scaling, so a wrap from 359 to 1 counts as 2, not 358.
			this.delta = Mathf.Abs(Mathf.Abs(this.currentRotate) - Mathf.Abs(this.lastRotate));
			if (this.delta > 180f)
			{
				this.delta = 360f - this.delta;
			}
			this.delta *= Time.fixedDeltaTime*60;
		}
	}
	
	void OnCollisionStay(Collision check) {
		if (check.gameObject.layer==12) {			
			// Below 0.6 the can counts as resting and the rolling sound pauses.
			if (this.delta < 0.6f)
			{
				if (myAudio.isPlaying) { myAudio.Pause();}
			} else {
				if (!myAudio.isPlaying) { myAudio.Play();}
				float vol = this.delta * aVolume - aVolume;
								
				if (vol > 1){ vol=1;	
				} else if (vol < 0) { vol=0;
				}
				
				// Pitch rises from 0.7 up to 1.0. For example, delta 5 gives 0.7+0.3=1.0, which is
				// the top of the range.
				float pit = this.delta * aPitch - 0.6f*aPitch;				
				if (pit > 0.3F){ pit=0.3F;	
				} else if (pit < 0) { pit=0;
				}
				
				myAudio.volume=vol;
				myAudio.pitch = pit + 0.7F ;				
			}		}
	}
	
	private void OnCollisionExit(Collision check)
	{
		myAudio.Pause();		
	}

}
