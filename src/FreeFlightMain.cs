/*
 * Times the free-flight mission during step 1. When EndMission calls missionOK, the time, rounded
 * to tenths, becomes the star count and a one-decimal score.
 */
using UnityEngine;

public class FreeFlightMain : MonoBehaviour {

    private float mytime;

    void Start() {
        mytime = 0;
    }

    void Update() {
        if (Config.Step == 1) {
            mytime += Time.deltaTime;
        }
    }

    public void missionOK() {
        // Example: 19.96 s rounds to 20.0, which is within a star3 of 20 and gives 3 stars.
        float valeurUtilisateur = Mathf.Round(mytime * 10f) / 10f;
        if (valeurUtilisateur <= Config.currentMISSION.star3) {
            Config.winNbStar = 3;
        }
        else if (valeurUtilisateur <= Config.currentMISSION.star2) {
            Config.winNbStar = 2;
        }
        else {
            Config.winNbStar = 1;
        }
        Config.winScore = valeurUtilisateur.ToString("F1");
    }

}
