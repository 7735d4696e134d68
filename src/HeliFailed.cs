/*
 * Ends a mission as a loss, with typeCol choosing the effect. Types 0 and 2 play the crash sound
 * and type 1 plays the splash sound. Every call sets Config.Step to 2, stops gun and rocket fire,
 * and opens the loss box. Type 0 resets, hides and explodes the copter. Type 1 sinks it with a
 * sideways push and a splash. Type 2 attaches an explosion to it. Type 3 stops the player and
 * passes false as ShowResultBox's last argument.
 */
using System;
using UnityEngine;

public class HeliFailed : MonoBehaviour {

    private CopterPhysique copterPhysique;
    private PlayerMove playerMove;
    private bool stopSoundPale = true;
    public Transform heliExplosion;
    public Transform heliSplash;
    public AudioClip audioCrash;
    public AudioClip audioSplash;
    private WinLostGui myWinLostGui;
    /// <summary>
    /// Public, but Awake overwrites it with the Apache transform.
    /// </summary>
    public Transform myHeli;

    void Awake() {
        copterPhysique = (CopterPhysique)GameObject.Find("Apache").GetComponent(typeof(CopterPhysique));
        playerMove = (PlayerMove)GameObject.Find("Apache").GetComponent(typeof(PlayerMove));
        myWinLostGui = (WinLostGui)GameObject.Find("WinLostBox").GetComponent(typeof(WinLostGui));
        myHeli = GameObject.Find("Apache").transform;
    }

    public void failedFin(int typeCol) {
        if(typeCol == 0 || typeCol == 2) {
            audio.PlayOneShot(audioCrash);
        }
        else if(typeCol == 1) {
            audio.PlayOneShot(audioSplash);
        }

        // Values outside 0–3 play no sound and spawn nothing, but they still end the mission here.
        Config.Step = 2;
        playerMove.fireGun = false;
        playerMove.fireRocket = false;

        if(typeCol == 0) {
            copterPhysique.Reset(true);
            playerMove.ToggleVisibility(false);
            Instantiate(heliExplosion, myHeli.position, myHeli.rotation);
        }
        else if(typeCol == 1) {
            // A copter with no X speed gets ±20 so it doesn't sink straight down.
            copterPhysique.vitesseY = -3;
            if(copterPhysique.vitesseX == 0) {
                // The integer Random.Range excludes its maximum, so nbsigne is 0 or 1, giving even
                // odds for each direction.
                int nbsigne = UnityEngine.Random.Range(0, 2);
                if(nbsigne == 0) {
                    copterPhysique.vitesseX = 20f;
                }
                else {
                    copterPhysique.vitesseX = -20f;
                }
            }
            Instantiate(heliSplash, myHeli.position, myHeli.rotation);
        }
        else if(typeCol == 2) {
            Transform explo = (Transform)Instantiate(heliExplosion, myHeli.position, myHeli.rotation);
            // Parenting makes the explosion follow the copter as it moves.
            explo.parent = myHeli;
        }
        else if(typeCol == 3) {
            playerMove.AllStop();
            stopSoundPale = false;
        }

        myWinLostGui.ShowResultBox(false, 0, string.Empty, stopSoundPale);
    }

}
