/*
 * Moves the camera that follows the "Apache" object, in one of three modes held in
 * Config.isCockpit. Modes 0 and 2 give a chase view behind and above the target's heading, and a
 * sphere cast pulls the camera in when something is in the way. Mode 1 jumps between fixed points
 * under "FreeCam", choosing a near point with a clear line of sight every 3 seconds and widening
 * or narrowing the field of view with distance. Start reads the mission settings and calls
 * switchMode(true). LateUpdate then places the camera each frame. setRotate and setResetView let
 * other code offset the view angle and choose whether it eases back.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour
{
    private float DistanceDefault = 7.8f;
    private int AngleDefault = 13;
    private float dezoom = 2.5f;

    private Transform target;
    private float distance;
    private Transform thisTransform;
    private float currentDistance;
    private Vector3 normalCam;
    private Quaternion currentRotation;

    private Vector3 direction = Vector3.zero;
    private Vector3 backwardUp;

    public Vector3 rotateView = Vector3.zero;

    private PlayerMove playerMove;
    private Vector3 targetPosition;

    private float distanceFromheli;
    private RaycastHit hit;
    private float radiusCam = 0.25f;

    private Transform[] allChildren;

    private Vector3 velocity = Vector3.zero;
    private Vector3 velocity2 = Vector3.zero;
    private AudioSource myHeliAudio;

    private AudioSource myZoomAudio;

    /// <summary>
    /// The chase camera's sphere cast stops on any of layers 12, 13, 17, 23 and 25. The
    /// line-of-sight test for the fixed points checks layer 12 only.
    /// </summary>
    private int layerMask = 1 << 12 | 1 << 13 | 1 << 17 | 1 << 23 | 1 << 25;
    private int layerMaskFreeCam = 1 << 12;


    /// <summary>
    /// These hold the three fixed camera points nearest the target, as found by the last search,
    /// with their distances and child indices.
    /// </summary>
    private float min1;
    private float min2;
    private float min3;
    private int index1;
    private int index2;
    private int index3;
    private int selectCamIndex;

    /// <summary>
    /// Seconds left until the next search for a fixed point. Each search sets it to 3, and
    /// switchMode sets it to 0 so a search runs on the next static frame.
    /// </summary>
    private float deltaFreeCam;

    private float fovSlope;
    private float fovOffset;

    /// <summary>
    /// When true, a rotateView offset eases back to zero on its own in cameraClassic.
    /// </summary>
    private bool isRetourAngleNormal = true;
    /// <summary>
    /// lastCameraView keeps the previous frame's field of view so the zoom direction can be told
    /// apart. playZoom and playDeZoom make each zoom sound play once per crossing.
    /// </summary>
    private float lastCameraView = 60.0f;
    private bool playZoom = true;
    private bool playDeZoom = true;
    private int lastIndex = 1;
    /// <summary>
    /// While true, static mode first glides from the chase position to the first fixed point before
    /// switching between points.
    /// </summary>
    private bool isRotationIntro = true;
    private bool isRotation = true;

    private Write myWrite;
    // Use this for initialization
    void Start()
    {
        // The mission's starting mode is stored before switchMode(true), because with init true
        // switchMode keeps the mode instead of advancing it.
        Config.isCockpit = Config.currentMISSION.modeCam;


        myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
        AngleDefault = Config.currentMISSION.AngleCam;
        DistanceDefault = Config.currentMISSION.DistanceCam;
        thisTransform = transform;
        distance = DistanceDefault;
        currentDistance = distance;
        target = GameObject.Find("Apache").transform;
        playerMove = (PlayerMove)GameObject.Find("Apache").GetComponent(typeof(PlayerMove));
        // This is a backward (-z) vector raised by AngleDefault degrees. For example, 13 gives (0,
        // 0.231, -1), which normalizes to about (0, 0.225, -0.974).
        backwardUp = new Vector3(0.0f, Mathf.Tan(AngleDefault * Mathf.PI / 180), -1.0f);
        backwardUp.Normalize();
        rotateView = Config.currentMISSION.initCam;
        targetPosition = target.position;
        // A nonzero TargetCam lowers the aim point below the target by that many units.
        if(Config.currentMISSION.TargetCam!=0) targetPosition.y -= Config.currentMISSION.TargetCam;
        // This starting chase position is also where the static intro glide begins.
        normalCam = targetPosition + (Quaternion.Euler(0 + rotateView.x, target.eulerAngles.y + rotateView.y, 0 + rotateView.z) * backwardUp) * distance;

        // GetComponentsInChildren also returns FreeCam's own Transform, so every loop over the
        // points starts at index 1.
        allChildren = (GameObject.Find("FreeCam")).GetComponentsInChildren<Transform>();
        myHeliAudio = target.audio;
        myZoomAudio = GameObject.Find("FreeCam").audio;
        myZoomAudio.volume = 0.5f;

        // Linear field of view between 15 and 50 units of distance: 15 gives 60 and 50 gives about
        // 13, since fovOffset is 60 + 20.14.
        fovSlope = -1.3428571f;
        fovOffset = 60.0f - (15 * fovSlope);
        switchMode(true);

    }

    void LateUpdate()
    {
        // In Config.Step 2 or 4 the camera stays where it is.
        if (Config.Step == 4 || Config.Step == 2) return;

        // Modes 0 and 2 run the same chase code. They differ only in the distance that switchMode
        // sets.
        switch (Config.isCockpit)
        {
            case 0:
                cameraClassic();
                break;
            case 1:
                staticCamera();
                break;
            case 2:
                cameraClassic();
                break;
        }

    }

    private void staticCamera()
    {
        if (isRotationIntro)
        {
            // The camera position and the look point both ease over about 0.4 s. The position
            // eases toward the first fixed point and the look point toward the target. The
            // position shares the velocity field with the SmoothDamp in cameraClassic.
            normalCam = Vector3.SmoothDamp(normalCam, allChildren[1].position, ref velocity, 0.4f);
            targetPosition = Vector3.SmoothDamp(targetPosition, target.position, ref velocity2, 0.4f);
            // The intro ends once the camera is within 0.01 of the first fixed point, and
            // rotateView is cleared.
            if (Vector3.Distance(allChildren[1].position, normalCam) < 0.01f)
            {
                rotateView = Vector3.zero;
                isRotationIntro = false;
            }
            thisTransform.position = normalCam;
            thisTransform.LookAt(targetPosition);


            return;
        }
        deltaFreeCam -= Time.deltaTime;
        if (deltaFreeCam < 0)
        {
            // The value 1000 is the starting "nearest so far", so any point farther than 1000 is
            // never ranked.
            min1 = 1000;
            min2 = 1000;
            min3 = 1000;
            for (int i = 1; i < allChildren.Length; i++)
            {
                float camDistance = Vector3.Distance(target.position, allChildren[i].position);
                // Each distance is inserted into a sorted top three. For distances 8, 5 and 12 the
                // first sets min1 to 8. Then 5 pushes 8 down to min2. Then 12 lands in min3.
                if (camDistance < min1)
                {
                    min3 = min2;
                    index3 = index2;
                    min2 = min1;
                    index2 = index1;
                    min1 = camDistance;
                    index1 = i;

                } else if (camDistance < min2)
                {
                    min3 = min2;
                    index3 = index2;
                    min2 = camDistance;
                    index2 = i;
                } else if (camDistance < min3)
                {
                    min3 = camDistance;
                    index3 = i;
                }
            }
            // Linecast returns true when layer 12 blocks the view. The choice falls from the
            // nearest point to the second and third. It then takes the first unblocked point in
            // child order, and if every point is blocked it keeps the nearest.
            if (Physics.Linecast(allChildren[index1].position, target.position, layerMaskFreeCam))
            {
                if (Physics.Linecast(allChildren[index2].position, target.position, layerMaskFreeCam))
                {
                    if (Physics.Linecast(allChildren[index3].position, target.position, layerMaskFreeCam))
                    {
                        selectCamIndex = index1;
                        for (int i = 1; i < allChildren.Length; i++)
                        {
                            if (!Physics.Linecast(allChildren[i].position, target.position, layerMaskFreeCam))
                            {
                                selectCamIndex = i;

                                break;
                            }
                        }
                    }
                    else
                        selectCamIndex = index3;
                }
                else
                    selectCamIndex = index2;
            }
            else
                selectCamIndex = index1;

            deltaFreeCam = 3;
        }

        float dist = Vector3.Distance(target.position, allChildren[selectCamIndex].position);
        // The field of view is 60 up to 15 units and 13 beyond 50, and linear in between. At 30
        // units it is 30 × -1.343 + 80.14, about 39.9.
        if (dist <= 15)
        {
            Camera.main.fieldOfView = 60.0f;
        }
        else if (dist > 50)
        {
            Camera.main.fieldOfView = 13f;
        }
        else
        {
            Camera.main.fieldOfView = dist * fovSlope + fovOffset;
        }
        // deltaFreeCam equals 3 only in the frame of a search. When the chosen point changed, the
        // zoom flags are re-armed and lastCameraView is reset, so the jump in field of view does
        // not count as a zoom.
        if (deltaFreeCam == 3 && lastIndex != selectCamIndex)
        {
            lastIndex = selectCamIndex;
            playZoom = true;
            playDeZoom = true;
            lastCameraView = Camera.main.fieldOfView;
        }
        // Narrowing below 24 plays the zoom sound once and re-arms the widening sound. Widening
        // into the 14–18 window plays it once and re-arms the narrowing sound.
        if (Camera.main.fieldOfView < lastCameraView)
        {
            if (Camera.main.fieldOfView < 24 && playZoom)
            {
                if (!myZoomAudio.isPlaying)
                {
                    myZoomAudio.Play();

                }
                playZoom = false;
                playDeZoom = true;
            }
        }
        else
        {

            if (Camera.main.fieldOfView > lastCameraView)
            {
                if (Camera.main.fieldOfView > 14 && Camera.main.fieldOfView < 18 && playDeZoom)
                {
                    if (!myZoomAudio.isPlaying)
                    {
                        myZoomAudio.Play();

                    }
                    playZoom = true;
                    playDeZoom = false;
                }
            }
        }
        lastCameraView = Camera.main.fieldOfView;

        thisTransform.position = allChildren[selectCamIndex].position;
        thisTransform.LookAt(target.position);

    }

    private void cameraClassic()
    {



        // An offset eases to zero over about 0.5 s at no more than 110 degrees per second. It
        // snaps to zero and stops easing once every component is under 0.01.
        if (isRetourAngleNormal && isRotation)
        {
            if (Mathf.Abs(rotateView.x) < 0.01f && Mathf.Abs(rotateView.y) < 0.01f && Mathf.Abs(rotateView.z) < 0.01f)
            {
                rotateView = Vector3.zero;
                isRotation = false;
            }
            else
            {
                rotateView = Vector3.SmoothDamp(rotateView, Vector3.zero, ref velocity, 0.5f, 110.0f);
            }
        }
        // Only the target's yaw is followed, so its pitch and roll never tilt the chase view.
        currentRotation = Quaternion.Euler(0 + rotateView.x, target.eulerAngles.y + rotateView.y, 0 + rotateView.z);

        direction = currentRotation * backwardUp;


        targetPosition = target.position;
        if (Config.currentMISSION.TargetCam != 0) targetPosition.y -= Config.currentMISSION.TargetCam;
        normalCam = targetPosition + direction * distance;

        // With a lowered aim point, the cast direction and length are measured from the real
        // target position to the desired camera point. This keeps the sphere cast running from the
        // target's centre.
        if (Config.currentMISSION.TargetCam != 0)
        {
            direction = Vector3.Normalize(normalCam - target.position);
            distanceFromheli = Vector3.Distance(normalCam, target.position);
        }
        else
            distanceFromheli = distance;

        if (Physics.SphereCast(target.position, radiusCam, direction, out hit, distanceFromheli, layerMask))
        {
            // The camera comes in to the hit distance at once but moves back out by at most dezoom
            // (2.5 units per second). For example, at 3 units with a hit at 7 and a deltaTime of
            // 0.02, it moves to 3.05.
            if (hit.distance > currentDistance + dezoom * Time.deltaTime)
            {
                currentDistance += dezoom * Time.deltaTime;
            }
            else
            {
                currentDistance = hit.distance;
            }
            thisTransform.position = target.position + (direction * currentDistance);

        }
        else if (currentDistance < distance)
        {
            currentDistance += dezoom * Time.deltaTime;
            if (currentDistance > distance)
                currentDistance = distance;

            thisTransform.position = target.position + (direction * currentDistance);

        }
        else
        {
            thisTransform.position = normalCam;
        }

        // The lowered aim point is scaled by currentDistance / DistanceDefault. With a TargetCam
        // of 2 and the camera at half the default distance, the camera looks 1 unit below the
        // target.
        if (Config.currentMISSION.TargetCam != 0)
            thisTransform.LookAt(target.position + ((targetPosition - target.position)) * currentDistance / DistanceDefault);
        else
            thisTransform.LookAt(targetPosition);
    }

    /// <summary>
    /// Offsets add up across calls, and each call turns easing back on.
    /// </summary>
    public void setRotate(Vector3 rotate)
    {
        rotateView += rotate;
        isRotation = true;
    }
    public void setResetView(bool b)
    {
        isRetourAngleNormal = b;
    }

    private void ToggleVisibility(bool state)
    {
        playerMove.ToggleVisibility(state);
    }

    /// <summary>
    /// With init false the mode advances 0 → 1 → 2 → 0. A mission of Type 9 is always forced into
    /// mode 1 and refuses any change.
    /// </summary>
    public void switchMode(bool init)
    {
        if (Config.currentMISSION.Type == 9)
        {
            Config.isCockpit = 1;
            myHeliAudio.panLevel = 0.6f;
            myHeliAudio.maxDistance = 50.0f;
            myHeliAudio.volume = 0.7f;
            deltaFreeCam = 0;
            ToggleVisibility(true);
            isRotationIntro = false;
            if (!init)
            {
                isRotationIntro = false;
                myWrite.ecrireCameraMode("Can't change View", true);
            }
            return;
        }

        if (!init)
            Config.isCockpit++;
        if (Config.isCockpit > 2)
            Config.isCockpit = 0;

        // Missions with a lowered aim point, or of Type 1 or 6, skip mode 2. For example,
        // advancing from 1 gives 2, which becomes 0.
        if (Config.currentMISSION.TargetCam != 0 || Config.currentMISSION.Type == 1 || Config.currentMISSION.Type == 6)
        {
            if (Config.isCockpit == 2) Config.isCockpit = 0;
        }

        // Mode 2 puts the camera 0.5 units from the target and hides the player's model through
        // PlayerMove.
        if (Config.isCockpit == 2)
        {
            Camera.main.fieldOfView = 60.0f;
            distance = 0.5f;
            currentDistance = 0.5f;
            ToggleVisibility(false);

            myHeliAudio.panLevel = 0;

            if (!init)
            {
                myHeliAudio.volume = 0.5f;
                myWrite.ecrireCameraMode("Cockpit View", false);
            }
		}
        else
            if (Config.isCockpit == 0)
            {
                Camera.main.fieldOfView = 60.0f;
                myHeliAudio.panLevel = 0.0f;

                distance = DistanceDefault;
                currentDistance = DistanceDefault;
                ToggleVisibility(true);
                if (!init)
                {
                    myHeliAudio.volume = 0.5f;
                    // The view offset is cleared only when the player switches modes, not at
                    // start.
                    rotateView = Vector3.zero;
                    myWrite.ecrireCameraMode("Normal View", false);
                }
            }
        else if (Config.isCockpit == 1)
            {
                // Setting this to 0 makes the next static frame search for a fixed point at once.
                deltaFreeCam = 0;
                ToggleVisibility(true);
                myHeliAudio.panLevel = 0.7f;
                myHeliAudio.maxDistance = 50.0f;
                if (!init)
                {
                    myHeliAudio.volume = 0.7f;
                    // The intro glide runs only when static mode is the mission's starting mode.
                    isRotationIntro = false;
                    myWrite.ecrireCameraMode("Static  Cam", false);
                }
            }
    }
}
