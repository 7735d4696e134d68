/*
 * Moves a bullet along its forward axis at Speed units per second, playing a clip picked by
 * audioType when it spawns. Once it has travelled distanceFinal, it may spawn impact effects, then
 * stops moving and is destroyed 0.3 s later.
 */
using System;
using UnityEngine;

public class Bullet : MonoBehaviour
{
	private float distance;
	private Transform thisTransform;
	public Transform bulletExplosion;
	public Transform bulletSplash;
	public ImpactBullet impactBullet;
	public int impactType;
	public bool doImpact;
	
	public int audioType; // 0 standart 1 pas tres fort 2 impact explosion
	
	public int Speed = 80;
	public AudioClip standartImpact;
	public AudioClip cibleImpact1;
	public AudioClip cibleImpact2;
	private bool isFinnish;
	public float distanceFinal = 60f;

	private void Start()
	{
		this.isFinnish = false;
		switch (audioType) {
			case 0:
				audio.PlayOneShot(standartImpact);
				break;
			case 1:
				audio.PlayOneShot(cibleImpact1);
				break;
			case 2:
				audio.PlayOneShot(cibleImpact2);
				break;
		}
		
		this.distance = 0f;
		this.thisTransform = base.transform;
		// Lifetime cap of 5 s; with Speed 80 it ends the bullet first only when distanceFinal is
		// above 400.
		UnityEngine.Object.Destroy(base.gameObject, 5f);
	}

	private void Update()
	{
		if (this.isFinnish)	return;
		
		float step = this.Speed * Time.deltaTime;
		this.distance += step;
		if (this.distance > this.distanceFinal)
		{
			// Effects spawn only below 40: impactType 4 gets the splash, others the explosion,
			// plus an ImpactBullet copy when impactType is 8 and doImpact is set.
			if (distanceFinal<40) { // ca ecrase pas la bullet 
				if (impactType==4) {
					UnityEngine.Object.Instantiate(this.bulletSplash, this.thisTransform.position, this.thisTransform.rotation);				
				} else {
					UnityEngine.Object.Instantiate(this.bulletExplosion, this.thisTransform.position, this.thisTransform.rotation);
				 	if (impactType==8 && doImpact) {
						UnityEngine.Object.Instantiate(this.impactBullet);
					}
					
				}
			}
			this.isFinnish =true;
			UnityEngine.Object.Destroy(base.gameObject, 0.3f);
		}
		else
		{
			this.thisTransform.position += this.thisTransform.forward * step;
		}
	}
}
