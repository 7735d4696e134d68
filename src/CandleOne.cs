using UnityEngine;

/// <summary>
/// One candle under "Mission": the copter passing through its trigger during the mission puts it out
/// once and tells CandleMain.
/// </summary>
public class CandleOne : MonoBehaviour {

	public bool isEstinguish;
	private CandleMain myCandleMain;
	private Transform flame;

	void Start () {
		isEstinguish = false;
		myCandleMain = (CandleMain)GameObject.Find("Mission").GetComponent(typeof(CandleMain));
		flame = transform.Find("Flame");
	}

	void OnTriggerEnter (Collider check) {
		if (Config.Step == 1 && !isEstinguish && check.gameObject.layer == 8) { //Helico
			isEstinguish = true;
			flame.gameObject.SetActive(false);
			audio.Play();
			myCandleMain.OneMore();
		}
	}
}
