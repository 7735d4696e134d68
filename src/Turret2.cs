using UnityEngine;

/// <summary>
/// Tracks Target with limited pitch and fires a bullet every 0.15 s from departBullet. A raycast of
/// up to 60 units sets how far each bullet flies and whether it reports a layer-8 hit, and doImpact
/// is set on every second bullet.
/// </summary>
public class Turret2 : MonoBehaviour {
	
	
	
	public Transform Target;
	private Transform thisTransform;

	private Transform myBulletDepart;

	public float Vitesse = 3;
	private float hzBullet = 0.15f;
	private float countTime;
	public Bullet myBullet;

	int countHz;
	float distanceRayGun;

	bool oneontow;

	/// <summary>
	/// As a layer mask, -2561 clears only bits 9 and 11, so the ray ignores layers 9 and 11.
	/// </summary>
	int layerMaskGun = -2561;

	int updateHz = 1;


	int typeImpact;

	void Start () {
		thisTransform = transform;

		myBulletDepart = transform.Find("departBullet");

		countTime = 0;
		countHz = 0;
		oneontow = true;
	}
	
	void Update () {

		
		Quaternion newRotation = Quaternion.LookRotation(Target.position - thisTransform.position);
		newRotation = Quaternion.Slerp(thisTransform.rotation, newRotation, Time.deltaTime * Vitesse);

		Vector3 eulerNewRotation = newRotation.eulerAngles;

		// Euler x between 4.5 and 175.5 is set to 4.5, and between 210 and 330 it is set to 330
		// (-30 degrees), which keeps pitch in a narrow band.
		if(eulerNewRotation.x > 4.5f && eulerNewRotation.x < 175.5f)
			eulerNewRotation.x = 4.5f;
		else if(eulerNewRotation.x < 330 && eulerNewRotation.x > 210)
			eulerNewRotation.x = 330;

		eulerNewRotation.z = 0;

		thisTransform.eulerAngles = eulerNewRotation;


		countTime += Time.deltaTime;
		if(countTime > hzBullet) {

            countTime = 0;

			// With updateHz at 1, countHz returns to 0 after every shot, so the ray is cast before
			// each bullet.
			if(countHz == 0) {
				RaycastHit hit;
				
				// The ray reaches 60 units.
				if (Physics.Raycast(thisTransform.position, thisTransform.forward, out hit, 60, layerMaskGun)) {
					
					distanceRayGun = hit.distance;
					typeImpact = hit.transform.gameObject.layer;
				} else {
					// On a miss the bullet travels the full 60 units.
					distanceRayGun = 60;
					typeImpact = 0;
				}

				
			}
			
			countHz ++;
			
			if(countHz >= updateHz) {
				countHz = 0;
			}

			Bullet bullet = Instantiate(myBullet, myBulletDepart.position, Quaternion.Euler(thisTransform.eulerAngles)) as Bullet;

			bullet.distanceFinal = distanceRayGun -1;

			if(typeImpact == 8)
				bullet.impactType = 8;
			else
				bullet.impactType = 0;

			// Alternates doImpact so that only every second bullet is flagged.
			bullet.doImpact = oneontow;
			oneontow = !oneontow;
		}
		
	}
}
