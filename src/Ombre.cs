/*
 * Places a blob shadow, or a water spray effect, under the object it sits on. About every 0.1 s it
 * casts a 10-unit ray straight down. A near-flat hit sets the height, water (layer 4) swaps the
 * shadow for the spray, and anything else hides both. Between casts the shadow follows the object
 * horizontally but keeps the last height, and its size and opacity fall linearly with distance.
 */
using System;
using UnityEngine;


public class Ombre : MonoBehaviour {
	
	
	private Transform thisTransform;
	private float distance = 10;
	private float aAlpha;
	private float bAlpha;
	private float aScale;
	private float bScale;
	private Material material;
	private Transform watterEffect;
	private Transform ombrePlane;
	private bool isWatter;
	private int layerMaskShadow;
	private float lastY=-100;
	private float freqHz;
	private bool haveToRecalcul;
	
	
	void Start () {
		
		if(Config.currentMISSION.Type==7) //besoin des obstacles
		{
			// Mission type 7 also lets layer 23 carry the shadow.
			layerMaskShadow = (1<<4) | (1<<12) | (1<<23) | (1<<25);
		}else{
			layerMaskShadow = (1<<4) | (1<<12) | (1<<25);
		}
		
		watterEffect = GameObject.Find("WatterPlane").transform;
		ombrePlane = GameObject.Find("OmbrePlane").transform;
		thisTransform = base.transform;
		
		float _min_dist= 0.8f;
		float _max_dist=10;
		float _max_size=0.4f;
		float _min_size=0.1f;
		
		// Linear map from distance to size: 0.4 at 0.8 units and 0.1 at 10; aScale = -0.3/9.2 ≈
		// -0.033, bScale ≈ 0.426.
		aScale = (_min_size-_max_size)/(_max_dist-_min_dist);
		bScale = _max_size - aScale*_min_dist;
		
		float _min_dist1= 0.8f;
		float _max_dist1=10;
		float _max_alpha=0.68f;
		float _min_alpha=0.1f;
		
		// Opacity follows the same kind of map: 0.68 at 0.8 units down to 0.1 at 10, with aAlpha ≈
		// -0.063.
		aAlpha = (_min_alpha-_max_alpha)/(_max_dist1-_min_dist1);
		bAlpha = _max_alpha - aAlpha*_min_dist1;
		
		// Starting at the threshold makes the first frame cast a ray.
		freqHz =0.1f;
		
		material = ombrePlane.renderer.material;
	}
	
	
	bool isHorizontale(Vector3 normal)
	{
		// The normal must be within about 0.05 of straight up; slopes hide the shadow.
		if(normal.y > 0.95f && Mathf.Abs(normal.x) < 0.05f && Mathf.Abs(normal.z) < 0.05f)
		{
			return true;
		}
		
		return false;
	}
	
	void Update () {
		
		
	//ne calcul pas l'ombre au pause menu
		if(Config.Step==2)
		{
			watterEffect.particleEmitter.emit=false;
			return;
		}
		
		
		haveToRecalcul = false;
		freqHz +=Time.deltaTime;
		if(freqHz >=0.1)
		{
			haveToRecalcul=true;
			freqHz=0;
		}
		
		
		if(haveToRecalcul)
		{
			RaycastHit hit;
			
			if(Physics.Raycast(thisTransform.position,-Vector3.up, out hit,10,layerMaskShadow))
			{		
				if(isHorizontale(hit.normal))
				{
					distance = hit.distance;	
				
					if(hit.transform.gameObject.layer == 4)
					{
						isWatter =true;
						ombrePlane.renderer.enabled=false;
						
				
						if(!Config.LOW_FPS)
						{
							watterEffect.particleEmitter.emit=true;
						}else{
							watterEffect.particleEmitter.emit=false;
						}
						
					}else{
						isWatter=false;
						ombrePlane.renderer.enabled=true;
						watterEffect.particleEmitter.emit=false;
					}
				}else{
					distance = 10;
					ombrePlane.renderer.enabled=false;
					watterEffect.particleEmitter.emit=false;
				}
			}else{
				distance = 10;
				ombrePlane.renderer.enabled=false;
				watterEffect.particleEmitter.emit=false;
			}
		}				
		
		Vector3 tmpVec = thisTransform.position;

		
		if(haveToRecalcul)
		{
			// Puts the shadow 0.1 above the hit point; lastY keeps that height for frames without
			// a cast.
			tmpVec.y -= (distance-0.1f);
			lastY = tmpVec.y;
		}else{
			tmpVec.y = lastY;
		}
		
		
		if(!isWatter)
		{
			//set position
			ombrePlane.position=tmpVec;
			

			//calcule échelle et opacité
			if(haveToRecalcul)
			{
				float tmpScale = distance*aScale +bScale;
				float tmpAlpha = distance*aAlpha +bAlpha;
				
				// Closer than 0.8 units the lines exceed their top values; only the lower bound of
				// 0.1 is enforced.
				if(tmpScale<0.1f)
				{
					tmpScale = 0.1f;
				}
				
				if(tmpAlpha<0.1f)
				{
					tmpAlpha = 0.1f;
				}
				
				ombrePlane.localScale = new Vector3(tmpScale,1,tmpScale); 

				Color col = material.color;
				col.a = tmpAlpha;	
				material.color=col;
			}
			
		}else{
			
			//set position for watter effect
			tmpVec.y+=0.1f;
			// The spray sits 0.2 above the water surface: 0.1 from the shadow offset plus this
			// 0.1.
			watterEffect.position=tmpVec;
		}
	}
}
