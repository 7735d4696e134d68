/*
 * Turns smoothly toward Target and fires rockets from its departRocket child: the first shot comes
 * after offsetRocket plus hzRocket seconds, then one rocket follows every hzRocket seconds.
 */
using UnityEngine;

public class Turret : MonoBehaviour {


	public Transform Target;
	private Transform thisTransform;

	public float Vitesse = 0.9f;

	public Transform Rocket;
	public float hzRocket = 4;
	public float offsetRocket = 0;

	private bool isFirstRocket;
	private float countTime;

	Transform myRocketDepart;

	void Start () {
		thisTransform = transform;

		isFirstRocket = true;
		countTime = 0;

		myRocketDepart = transform.Find("departRocket");
		Debug.Log(myRocketDepart);
	}

	void Update () {

		Quaternion newRotation = Quaternion.LookRotation(Target.position - thisTransform.position);
		// Slerp by deltaTime times Vitesse covers a fraction of the remaining angle each frame, so
		// turning slows as the turret nears the target.
		thisTransform.rotation = Quaternion.Slerp(thisTransform.rotation, newRotation, Time.deltaTime * Vitesse);


		countTime += Time.deltaTime;
		if(isFirstRocket) {

			if(countTime > offsetRocket) {

				countTime = 0;
				isFirstRocket = false;
			}

		}
		else {

			if(countTime > hzRocket) {
				countTime = 0;
				Instantiate(Rocket, myRocketDepart.position, Quaternion.Euler(thisTransform.eulerAngles));
			}

		}

	}
}
