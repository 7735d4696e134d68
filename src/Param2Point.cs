/*
 * Measures the offset from p1 to p2 as a horizontal distance, a height difference, a heading
 * relative to initAngle and a pitch.
 */
using UnityEngine;

public class Param2Point {

	public float angleXZ;
	public float angleXY;
	
	public float distanceXZ;
	public float distanceY;
	
	private Vector3 vDiff;

	public Param2Point() {
		vDiff = new Vector3(0,0,0);
	}
	

	public void calculParam(Vector3 p1, Vector3 p2, float initAngle) {
		
		vDiff.x = p2.x - p1.x;
		vDiff.y = p2.y - p1.y;
		vDiff.z = p2.z - p1.z;
		
		distanceXZ = Mathf.Sqrt(vDiff.x*vDiff.x+ vDiff.z*vDiff.z);
		distanceY = vDiff.y;


		if (distanceXZ == 0) {
			angleXZ = 0;
			angleXY = 0;
		}
		else {
			

			// Heading is measured from +z: acos gives 0 to 180, and a negative x mirrors it, so
			// offset (-1,0,1) gives 45 and then 315.
			if(vDiff.x == 0) {
				if(vDiff.z <= 0)
					angleXZ = 180;
				else
					angleXZ = 0;
			}
			else 
				angleXZ = Mathf.Acos((vDiff.z)/distanceXZ)*Mathf.Rad2Deg;
			


			if(vDiff.x < 0)
				angleXZ = 360 - angleXZ;

			// Shifted by initAngle and wrapped into -180..180, so 315 with initAngle 0 becomes
			// -45.
			angleXZ = angleXZ - initAngle;
			if(angleXZ > 180)
				angleXZ = angleXZ - 360;


			if(angleXZ < -180)
				angleXZ = angleXZ + 360;



			// A positive height difference gives a negative pitch.
			angleXY = -Mathf.Atan(distanceY / distanceXZ)*Mathf.Rad2Deg;
		}

	}

	public float maxDistance() {
		return Mathf.Max(distanceXZ, Mathf.Abs(distanceY));
	}

}
