/*
 * Ends a mission as a win when the helicopter touches this object on layer 8 with a flat contact
 * while its warning is on. Collision enter and collision stay run the same test, so a copter
 * already resting here wins as soon as the warning comes on. On a win the step becomes 2, the
 * copter is reset and made kinematic, type 0 and type 1 missions compute their result, and the win
 * box shows Config.winNbStar and winScore.
 */
using System;
using UnityEngine;

public class EndMission : MonoBehaviour {

    private CopterPhysique copterPhysique;
    private Clignote myWarn;
    private Rigidbody myHeli;
    private WinLostGui myWinLostGui;

    void Awake() {
        copterPhysique = (CopterPhysique)GameObject.Find("Apache").GetComponent(typeof(CopterPhysique));
        myWarn = (Clignote)GetComponent(typeof(Clignote));
        myHeli = GameObject.Find("Apache").rigidbody;
        myWinLostGui = (WinLostGui)GameObject.Find("WinLostBox").GetComponent(typeof(WinLostGui));
    }

    void OnCollisionEnter(Collision check) {
        testEndMission(check);
    }

    void OnCollisionStay(Collision check) {
        testEndMission(check);
    }

    private void testEndMission(Collision check) {
        // Setting Step to 2 below makes every later contact fail this test, so the win is handled
        // once.
        if (Config.Step == 1) {
            if (check.gameObject.layer == 8) {
                if (myWarn.isWarning) {
                    foreach (ContactPoint contact in check.contacts) {
                        if (isHorizontale(contact.normal)) {
                            Config.Step = 2;
                            copterPhysique.Reset(true);
                            myHeli.isKinematic = true;
                            // For other types, no handler runs here, and the box shows whatever
                            // Config already holds, such as the values DockerEnd writes.
                            if (Config.currentMISSION.Type == 0) {
                                ((FreeFlightMain)GameObject.Find("Mission").GetComponent(typeof(FreeFlightMain))).missionOK();
                            }
                            else if (Config.currentMISSION.Type == 1) {
                                ((FillWater)GameObject.Find("Bucket").GetComponent(typeof(FillWater))).missionOK();
                            }
                            
                            myWinLostGui.ShowResultBox(true, Config.winNbStar, Config.winScore, true);
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// A normal counts as flat when |y| &gt; 0.95 and both |x| and |z| &lt; 0.05. For example,
    /// (0.02, 0.999, 0.01) passes, while (0.1, 0.99, 0) fails on x.
    /// </summary>
    private bool isHorizontale(Vector3 normal) {
        if(Mathf.Abs(normal.y) > 0.95f) {
            if (Mathf.Abs(normal.x) < 0.05f && Mathf.Abs(normal.z) < 0.05f) {
                return true;
            }
        }
        return false;
    }

}
