/*
 * Counts frames in one-second windows of Time.time and toggles Config.LOW_FPS with hysteresis. The
 * flag flips only after more than three windows in a row on the other side of Config.constLowFps,
 * and it is never cleared while forceLOWFPS is set.
 */
using UnityEngine;

public class Fps : MonoBehaviour {

    private float lastTime;
    private int nbFPS;
    private int currentFPS;
    private GUISkin guiskin;
    private int countLowFps;
	
	void Start () {
        guiskin = (GUISkin)Resources.Load("MainGui");
        countLowFps = 0;
        lastTime = Time.time;
        nbFPS = 0;
	}
	
	void Update () {
        // Example with a threshold of 30: four windows in a row at 20 frames bring countLowFps to
        // 4 and set LOW_FPS, while any window that matches the current state resets the count.
        if (Time.time - lastTime >= 1) {
            if(Config.LOW_FPS && currentFPS >= Config.constLowFps && !Config.forceLOWFPS) {
                countLowFps++;
                if(countLowFps > 3) {
                    countLowFps = 0;
                    Config.LOW_FPS = false;
                }
            }
            else if (!Config.LOW_FPS && currentFPS < Config.constLowFps) {
                countLowFps++;
                if (countLowFps > 3) {
                    countLowFps = 0;
                    Config.LOW_FPS = true;
                }
            }
            else {
                countLowFps = 0;
            }

            lastTime = Time.time;
            nbFPS = currentFPS;
            currentFPS = 0;
        }
        else { 
            currentFPS++;
        }
	}

}
