/*
 * Drives a magnetic can's behaviour around water. On first entering a layer-4 trigger while free,
 * it switches gravity off and eases the can one unit down and then up to a fixed surface height.
 * When a magnet releases it inside water, it eases it back up to that height. DockerMain sets
 * isConnect and calls AttachInWatter and DetachInWatter, while DockerEnd reads isConnect and sets
 * isInTrash. FixedUpdate runs the easing only while touchWater or haveToRemonte is set and
 * isConnect is false, and each phase ends by freezing the Y position.
 */
using UnityEngine;

public class CanMagnet : MonoBehaviour {

    /// <summary>
    /// Y height every can is eased to after a splash or a release; both posWater2 assignments use
    /// it.
    /// </summary>
    private float watterYsurface = -3f;

    public bool isConnect;
    public bool isInTrash;
    private Vector3 posWater1;
    private Vector3 posWater2;
    public Transform heliSplash;
    private bool touchWater;
    private bool haveToRemonte;
    /// <summary>
    /// Seconds since the current easing phase began; both FixedUpdate phases share it, and it is
    /// reset to zero whenever either phase starts.
    /// </summary>
    private float timeTouchWater;
    /// <summary>
    /// SmoothDamp position state reused by both phases, so its speed carries over from the sink
    /// target to the surface target.
    /// </summary>
    private Vector3 velocity = Vector3.zero;
    /// <summary>
    /// SmoothDamp state used only to damp the rigidbody velocity during the first 0.8 s.
    /// </summary>
    private Vector3 velocity2 = Vector3.zero;
    private Transform thisTransform;
    private Rigidbody thisRigidbody;
    public bool isInWatter;
    /// <summary>
    /// Number of layer-4 triggers currently overlapped; isInWatter is cleared only when this drops
    /// to zero, so overlapping volumes don't end it early.
    /// </summary>
    private int countWatter;

    /// <summary>
    /// One-shot gate for the splash sequence: the first splash closes it and DetachInWatter reopens
    /// it, so a can splashes again only after a release.
    /// </summary>
    private bool canSplashWatter = true;

    void Start() {
        canSplashWatter = true;
        countWatter = 0;
        thisTransform = transform;
        thisRigidbody = rigidbody;
    }

    /// <summary>
    /// Cancels both easing phases so FixedUpdate stops moving the can while it hangs on the rope.
    /// </summary>
    public void AttachInWatter() {
        touchWater = false;
        haveToRemonte = false;
    }

    /// <summary>
    /// If the can is still in water, it is stopped dead and the rise phase starts toward
    /// watterYsurface at its current X and Z, with the timer restarted.
    /// </summary>
    public void DetachInWatter() {
        canSplashWatter = true;
        if (isInWatter) {
            thisRigidbody.useGravity = false;
            thisRigidbody.velocity = Vector3.zero;
            thisRigidbody.angularVelocity = Vector3.zero;
            haveToRemonte = true;
            timeTouchWater = 0;
            posWater2 = thisTransform.position;
            posWater2.y = watterYsurface;
        }
    }

    void FixedUpdate() {
        // Example with a 0.02 s step: up to about 0.8 s the can eases toward one unit below its
        // entry point while its velocity is damped; from 0.8 s to 2 s it eases toward the surface
        // with velocity held at zero; after that the phase ends and Y is frozen.
        if (touchWater && !isConnect) {
            timeTouchWater += Time.fixedDeltaTime;
            Vector3 posT = thisTransform.position;
            Vector3 velT = thisRigidbody.velocity;

            if (timeTouchWater < 0.8f) {
                posT = Vector3.SmoothDamp(posT, posWater1, ref velocity, 0.5f, Mathf.Infinity, Time.fixedDeltaTime);
                velT = Vector3.SmoothDamp(velT, Vector3.zero, ref velocity2, 0.5f, Mathf.Infinity, Time.fixedDeltaTime);
                thisRigidbody.velocity = velT;
            }
            else if ((timeTouchWater >= 0.8f) && (timeTouchWater <= 2)) {
                posT = Vector3.SmoothDamp(posT, posWater2, ref velocity, 0.5f, Mathf.Infinity, Time.fixedDeltaTime);
                thisRigidbody.velocity = Vector3.zero;
            }
            else {
                touchWater = false;
                thisRigidbody.constraints = RigidbodyConstraints.FreezePositionY;
            }

            // The position is written straight to the transform, so the eased value overrides the
            // physics result every step.
            thisTransform.position = posT;
        }

        // The rise phase eases toward posWater2 for up to 1.5 s, zeroing spin each step, then
        // freezes Y.
        if (haveToRemonte && !isConnect) {
            thisRigidbody.angularVelocity = Vector3.zero;
            timeTouchWater += Time.fixedDeltaTime;
            Vector3 posT = thisTransform.position;

            if(timeTouchWater <= 1.5f) {
                posT = Vector3.SmoothDamp(posT, posWater2, ref velocity, 0.5f, Mathf.Infinity, Time.fixedDeltaTime);
            }
            else {
                haveToRemonte = false;
                thisRigidbody.constraints = RigidbodyConstraints.FreezePositionY;
            }

            thisTransform.position = posT;
        }
    }

    void OnTriggerEnter(Collider check) {
        // The count also changes while the can is connected, so isInWatter stays correct when
        // DetachInWatter reads it.
        if (check.gameObject.layer == 4) {
            countWatter++;
            isInWatter = true;
            if (canSplashWatter && !isConnect) {
                canSplashWatter = false;

                thisRigidbody.useGravity = false;
                thisRigidbody.angularVelocity = Vector3.zero;
                touchWater = true;
                timeTouchWater = 0f;
                // posWater1 is one unit below the entry point; posWater2 keeps the same X and Z at
                // the surface height.
                posWater1 = thisTransform.position;
                posWater1.y -= 1f;
                posWater2 = thisTransform.position;
                posWater2.y = watterYsurface;
                if (heliSplash != null && Config.Step == 1) {
                    Instantiate(heliSplash, thisTransform.position, Quaternion.identity);
                }
            }
        }
    }

    void OnTriggerExit(Collider check) {
        if (check.gameObject.layer == 4) {
            countWatter--;
            if(countWatter <= 0) {
                isInWatter = false;
            }
        }
    }

}
