/*
 * Fires the helicopter's gun at most once per 0.12 s, each time UpdateMe is called. Each shot
 * alternates between two muzzles and casts a 40-unit ray along the model's forward axis. It reacts
 * to the hit by layer, knocking rigid bodies away from the Apache or adding score. It then spawns
 * a Bullet, told how far to travel and which impact and sound to show.
 */
using UnityEngine;


public class MachineGun : MonoBehaviour {
	
	private float timeBTWfireGun;
	private Transform myBulletDepart1;
	private Transform myBulletDepart2;
	public Bullet myBullet;
	private Transform thisTransform;
	private float distanceRayGun;
	private int typeImpact;
	private Transform heliTransform;
	private Vector3 currentBulletPos;
	private RaycastHit hit;
	/// <summary>
	/// Bits for layers 4, 12, 13 and 22 to 25; the ray ignores every other layer.
	/// </summary>
	private int layerMaskGun = (1<<4) | (1<<12) | (1<<13) | (1<<22) | (1<<23) | (1<<24) | (1<<25);
	private bool oneontow = true;
	private bool oneontowAudio=true;

	
	void Start () {
		thisTransform = GameObject.Find("ApacheModele").transform;
		myBulletDepart1 = GameObject.Find("departGun1").transform;
		myBulletDepart2 = GameObject.Find("departGun2").transform;
		heliTransform = GameObject.Find("Apache").transform;
		typeImpact = 0;
	}
	
	
	public void UpdateMe () {
		
		// timeBTWfireGun starts at 0, so the first call fires once Time.time passes 0.12 s.
		if(Time.time - timeBTWfireGun > 0.12f)
		{
			timeBTWfireGun = Time.time;
			
			if(oneontow)
			{
				currentBulletPos = myBulletDepart1.position;
			}else{
				currentBulletPos = myBulletDepart2.position;
			}
			
			if(Physics.Raycast(currentBulletPos,thisTransform.forward, out hit,40.0f ,layerMaskGun))
			{	
			  distanceRayGun = hit.distance;
			  // The hit layer chooses both the reaction below and the bullet's effect in the
			  // switch.
			  typeImpact = hit.transform.gameObject.layer;
				
			  
			  
			  //impact missile
				if(typeImpact== 22 || typeImpact== 24)
				{
						// Layers 22 and 24 need a Rigidbody and a CibleInit on the hit object; the
						// body is made dynamic and pushed away from the Apache at 150 horizontally
						// and 150 up.
						hit.rigidbody.isKinematic=false;
						
						Vector3 tmpVec2Move = (hit.transform.position - heliTransform.position).normalized;
		
						hit.rigidbody.AddForce(new Vector3(tmpVec2Move.x*150,150,tmpVec2Move.z*150),ForceMode.Acceleration);
						
						CibleInit tmpCibleInit = (CibleInit)hit.transform.GetComponent(typeof(CibleInit));
						
						
						// Spin is added on every hit; the sideways impulse only while
						// CibleInit.once is false, followed by setHit.
						if(tmpCibleInit.isLeft)
						{
							hit.rigidbody.AddRelativeTorque(new Vector3(2500,28,-2500));
							if(!tmpCibleInit.once)
							{
							hit.rigidbody.AddRelativeForce(new Vector3(20,0,0),ForceMode.Impulse);	
							tmpCibleInit.setHit();
							}
						}else{
							
							hit.rigidbody.AddRelativeTorque(new Vector3(2500,28,2500));
							if(!tmpCibleInit.once)
							{
							hit.rigidbody.AddRelativeForce(new Vector3(-20,0,0),ForceMode.Impulse);	
							tmpCibleInit.setHit();
							}
							
						}
					
					//impact grue
				}else if(typeImpact== 23)
				{
					
					// Each shot that reaches layer 23 adds half a point.
					Config.currentScore +=0.5f;
					
				}else if(typeImpact== 12 || typeImpact== 13)
				{
					// A Rigidbody is optional on layers 12 and 13; without one, the shot only
					// shows the bullet.
					if(hit.rigidbody != null)
					{	
						Vector3 tmpVec2Move = (hit.transform.position - heliTransform.position).normalized;
						hit.rigidbody.AddForce(new Vector3(tmpVec2Move.x*150,tmpVec2Move.y*150,tmpVec2Move.z*150),ForceMode.Acceleration);
					}
				}
				
			}else{
				typeImpact = 0;
				// A miss sends the bullet the full ray length with no impact type.
				distanceRayGun = 40.0f;
			}
			
			
			//instancie bullet
			Bullet tmpBullet = (Bullet)Instantiate(myBullet,currentBulletPos,Quaternion.Euler(thisTransform.eulerAngles));
			//passe la distance du rayon de tir
			tmpBullet.distanceFinal = distanceRayGun;
			switch(typeImpact)
			{
					case 4 :
					tmpBullet.impactType =4;
					break;
					case 22 :
						if(oneontowAudio || !oneontowAudio)
						{
							tmpBullet.audioType =1;
							oneontowAudio = false;
						}else{
							oneontowAudio = true;
						}
					break;
					case 24:
						if(oneontowAudio || !oneontowAudio)
						{
							tmpBullet.audioType =1;
							oneontowAudio = false;
						}else{
							oneontowAudio = true;
						}
					break;
				
					case 23:
						// oneontowAudio flips on each layer-23 hit, so audioType 2 is set only on
						// hits where it was true.
						if(oneontowAudio)
						{
							tmpBullet.audioType =2;
							oneontowAudio = false;
						}else{
							oneontowAudio = true;
						}
					break;
			}
			
			// The next shot leaves from the other muzzle.
			oneontow = !oneontow;
		}
	}
}
