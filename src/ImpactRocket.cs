/*
 * Shows one rocket streak: on start it picks a random side, scale, tilt and position near the
 * screen centre, scaled from fictive units to pixels. OnGUI draws the texture rotated about its
 * rect's top-left corner, fades it over the last second, and destroys the object once its 2.5 s
 * life is spent.
 */
using UnityEngine;

public class ImpactRocket : MonoBehaviour {
	
	private float sizeRocketX = 44 ;		
	private float sizeRocketY = 250 ;		
	private float scaleRocket ;
	private float angleRocket ;
	private float xRocket ;
	private float yRocket ;
	private float lifeRocket;
	private float tailleX;
	private float tailleY;
	private Rect rocketRect;
	private Vector2 rocketPivot;
	
	public Texture2D rocketTexture;
	
	void Start () {
		int sign = Utils.nbRandom(2);

		// The sign of ±1 mirrors both the positional offsets and the tilt, so the rocket leans and
		// shifts to the same side.
		if (sign == 0) sign = -1; else sign = 1;
		
		lifeRocket = 2.5f;
		sizeRocketX *= Config.WidthRatio ;
		sizeRocketY *= Config.HeightRatio;
		// Adding 70 before dividing by 100 gives a scale from the draw: 0 gives 0.70 and 29 gives
		// 0.99.
		scaleRocket = (float)(Utils.nbRandom(30) + 70) /100 ;
		angleRocket = (Utils.nbRandom(30) + 5) * sign ;
		xRocket = (Config.FictifWidth / 2 + Utils.nbRandom(150) * sign) * Config.WidthRatio;
		yRocket = (Config.FictifHeight / 2 + Utils.nbRandom(50) * sign) * Config.HeightRatio;
		
		tailleX = sizeRocketX * scaleRocket;
		tailleY = sizeRocketY * scaleRocket;
		
		// The pivot equals the rect's top-left corner, so the rotation in OnGUI turns the sprite
		// about that corner, not its centre.
		rocketPivot = new Vector2(xRocket - tailleX/2, yRocket - tailleY/2);
		rocketRect = new Rect(rocketPivot.x, rocketPivot.y, tailleX, tailleY);
	}
	void OnGUI() {
		if (lifeRocket > 0) {
			// OnGUI runs for several events a frame; the life runs down once, on the repaint.
			if (Event.current.type == EventType.Repaint)
				lifeRocket -= Time.deltaTime;
			GUI.color = new Vector4(1,1,1,(lifeRocket > 1)?1:lifeRocket);
			GUIUtility.RotateAroundPivot(angleRocket, rocketPivot);
			GUI.DrawTexture(rocketRect,rocketTexture);
		} else {
			Destroy(gameObject);
		}
	}
}
