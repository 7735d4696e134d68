/*
 * Shows one short-lived bullet impact: on start it plays a randomly chosen impact clip and places
 * a sprite at a random spot, converting the position from fictive-screen units to pixels. OnGUI
 * draws the sprite, fading it out, and destroys the object once its two-second life is spent.
 */
using UnityEngine;

public class ImpactBullet : MonoBehaviour {
	
	private float sizeBullet = 72; 
	private float lifeBullet;
	private Rect bulletRect;
	
	public AudioClip impact1;
	public AudioClip impact2;
	public AudioClip impact3;
	public AudioClip impact4;
	public AudioClip impact5;
	
	public Texture2D bulletTexture;
	
	void Start () {
		int nbSon = Utils.nbRandom(5);
		// impact1 stays the fallback if the random draw lands outside the five cases.
		AudioClip useSon = impact1;
		switch(nbSon) {
		case 0: useSon = impact1; 
			break;
		case 1: useSon = impact2; 
			break;
		case 2: useSon = impact3; 
			break;
		case 3: useSon = impact4; 
			break;
		case 4: useSon = impact5; 
			break;
		}
		audio.PlayOneShot(useSon); 
		
		// The random draw is shifted by 200 and its range is reduced by 400, then scaled by
		// WidthRatio; for example, a draw of 0 gives x = 200 * WidthRatio.
		float px = (Utils.nbRandom((int)(Config.FictifWidth - 400)) + 200 ) * Config.WidthRatio ;
		float py = (Utils.nbRandom((int)(Config.FictifHeight - 200)) + 100) * Config.HeightRatio;
		lifeBullet = 2;
		sizeBullet *= Config.WidthRatio;
		bulletRect = new Rect(px - sizeBullet/2,py - sizeBullet/2,sizeBullet,sizeBullet);
	}
	void OnGUI() {
		if (lifeBullet > 0) {
			// OnGUI runs for several events a frame; the life runs down once, on the repaint.
			if (Event.current.type == EventType.Repaint)
				lifeBullet -= Time.deltaTime;
			// Alpha stays 1 while more than a second remains, then equals the remaining life; for
			// example, 0.4 s left gives alpha 0.4, so the sprite fades over its last second.
			GUI.color = new Vector4(1,1,1,(lifeBullet > 1)?1:lifeBullet);
			GUI.DrawTexture(bulletRect,bulletTexture);
		} else {
			Destroy(gameObject);
		}
	}
}
