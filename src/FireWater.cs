/*
 * Tracks one fire's Life, from 1 down to 0. Each water hit lowers it by mission opt2 and shortens
 * the flame particle energies. At 0 it disables both colliders. setOnFloor tints the fire's floor
 * marker to show whether the tanker is above it.
 */
using UnityEngine;

public class FireWater : MonoBehaviour
{
	public float Life;
	private ParticleEmitter inner;
	private ParticleEmitter outter;
	private Collider colFire;
	
	private Renderer floorRenderer;
	// Use this for initialization
	void Start()
	{
		Life = 1.0f;
		colFire = transform.Find("ColFire").collider;
		inner = transform.Find("InnerCore").particleEmitter;
		outter = transform.Find("OuterCore").particleEmitter;
		floorRenderer = transform.Find("floor").renderer;
		
	}
	
	// Update is called once per frame
	void Update()
	{
		
	}
	public void setOnFloor(bool onFloor)
	{
		// Alpha follows Life but never drops below 0.6. Life 0.3 gives 0.6.
		float alpha = Life;
		if(Life <0.6f)
		{
			alpha = 0.6f;
		}
		if(onFloor)
		{
            // With opt1 at 0 the highlight is opaque green, otherwise translucent red. A fire not
            // below the tanker is grey.
            if (Config.currentMISSION.opt1 == 0)
			floorRenderer.material.color = new Color(0.0f, 1.0f, 0.0f);
            else
			floorRenderer.material.color = new Color(1.0f, 0.11764706f, 0.11764706f, alpha);
		}
		else
		{
			floorRenderer.material.color = new Color(0.5f, 0.5f, 0.5f, alpha);
		}
	}
	public void isCollidedWater()
	{
		if(Life>0.0f)
		{
            Life -= Config.currentMISSION.opt2;
            if (Life <= 0.0f)
            {
                Life = 0f;
					collider.enabled = false;
					colFire.enabled = false;
            }
				
				// Energies are rounded up. Life 0.4 gives 2 for both the inner and outer emitters,
				// and Life 0 gives 0.
				inner.minEnergy = Mathf.Ceil(Life*4);
				inner.maxEnergy = Mathf.Ceil(Life*4);
				outter.minEnergy = Mathf.Ceil(Life*3);
				outter.maxEnergy = Mathf.Ceil(Life*3);
				
			
		}
	}
}
