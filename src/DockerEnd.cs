/*
 * Counts cans entering the trash trigger and scores the run. A new can marks itself isInTrash and
 * releases the magnet through DockerMain.Magnet if it is still attached. It then adds to both a
 * total and a run of cans dropped since the last release, and the longest run becomes
 * Config.winScore. Once the total reaches the mission's opt1, the PadFin warning is set and the
 * star count is chosen from that longest run.
 */
using UnityEngine;

public class DockerEnd : MonoBehaviour {

    private Clignote myWarn;
    private Write myWrite;
    private int nbCanInTrash;
    private DockerMain myDocker;
    /// <summary>
    /// Cans dropped since the magnet last released; DockerMain.Magnet zeroes it through
    /// resetSimultanous.
    /// </summary>
    private int Simulatanous;
    private int maxSimulatanous;

    void Start() {
        Config.winScore = "0";
        Config.currentScore = 0;

        Simulatanous = 0;
        maxSimulatanous = 0;

        myWarn = (Clignote)GameObject.Find("PadFin").GetComponent(typeof(Clignote));
        myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
        nbCanInTrash = 0;
        myDocker = (DockerMain)GameObject.Find("Magnet").GetComponent(typeof(DockerMain));
    }

    public void resetSimultanous() {
        Simulatanous = 0;
    }

    void OnTriggerEnter(Collider check) {
        if(check.gameObject.CompareTag("DockerCan")) {
            CanMagnet myCan = (CanMagnet)check.gameObject.GetComponent(typeof(CanMagnet));
            if(myCan != null) {
                // isInTrash stops a can that leaves and re-enters the trigger from being counted
                // twice.
                if(!myCan.isInTrash) {
                    myCan.isInTrash = true;
                    // The release resets the run before the increment below. Example: with three
                    // cans on the magnet, the first to reach the trash releases all three and the
                    // run goes 0 then 1; the other two falling in bring it to 3.
                    if(myCan.isConnect) {
                        myDocker.Magnet();
                    }
                    Simulatanous++;
                    nbCanInTrash++;
                    Config.currentScore = nbCanInTrash;
                    if (maxSimulatanous < Simulatanous) {
                        maxSimulatanous = Simulatanous;
                    }

                    Config.winScore = maxSimulatanous.ToString();

                    // Stars come from the longest run, not the total. With star3 3 and star2 2, a
                    // best run of 2 gives 2 stars.
                    if (nbCanInTrash >= Config.currentMISSION.opt1) {
                        myWarn.setWarning();
                        myWrite.ecrire("All Cans are in the", "Trash, go landing !", 6, 1, -1);

                        if (maxSimulatanous >= Config.currentMISSION.star3) {
                            Config.winNbStar = 3;
                        }
                        else if (maxSimulatanous >= Config.currentMISSION.star2) {
                            Config.winNbStar = 2;
                        }
                        else {
                            Config.winNbStar = 1;
                        }
                    }
                }
            }
        }
    }

}
