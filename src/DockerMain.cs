/*
 * Works the helicopter's magnet. A free can that collides with it is attached to the last rope
 * joint, with gravity on and constraints cleared. Magnet() drops every attached can at once.
 * isMagnet records whether anything is held and drives the GUI texture.
 */
using UnityEngine;

public class DockerMain : MonoBehaviour {

    private ManageGUI myGui;
    private Clignote myWarn;
    private bool isMagnet;
    private QuickRope2 rope;
    /// <summary>
    /// Filled once in Start from the children of Mission; a can that isn't in this array is never
    /// released by Magnet.
    /// </summary>
    private CanMagnet[] allCan;
    private DockerEnd dockerEnding;
    private AudioSource myAudio;

    void Awake() {
        isMagnet = false;
        myGui = (ManageGUI)GameObject.Find("GuiControl").GetComponent(typeof(ManageGUI));
        rope = (QuickRope2)GameObject.Find("Mesh_Rope_Start").GetComponent(typeof(QuickRope2));
        dockerEnding = (DockerEnd)GameObject.Find("Trash").GetComponent(typeof(DockerEnd));
        myAudio = audio;
    }

    void Start() {
        allCan = GameObject.Find("Mission").GetComponentsInChildren<CanMagnet>();
    }

    /// <summary>
    /// Does nothing when nothing is held. Otherwise it restarts DockerEnd's run counter, and for
    /// each held can it clears isConnect, which lets CanMagnet's FixedUpdate move the can again.
    /// </summary>
    public void Magnet() {
        if (isMagnet) {
            myAudio.Play();
            dockerEnding.resetSimultanous();
            isMagnet = false;
            myGui.RefreshDockerTexture(isMagnet);
            foreach (CanMagnet myCan in allCan) {
                if (myCan.isConnect) {
                    myCan.isConnect = false;
                    myCan.DetachInWatter();
                    rope.DetachObject(myCan.gameObject);
                }
            }
        }
    }

    void OnCollisionEnter(Collision check) {
        if (check.gameObject.CompareTag("DockerCan")) {
            CanMagnet myCan = (CanMagnet)check.gameObject.GetComponent(typeof(CanMagnet));
            if (myCan != null) {
                // Cans already held or already in the trash are ignored, so a can in the trash
                // can't be picked up again.
                if (!myCan.isConnect && !myCan.isInTrash) {
                    isMagnet = true;
                    myAudio.Play();
                    myCan.isConnect = true;
                    // Turning gravity on and clearing the constraints undoes the frozen Y and the
                    // zero gravity that CanMagnet sets after a splash.
                    myCan.rigidbody.useGravity = true;
                    myCan.rigidbody.constraints = RigidbodyConstraints.None;
                    myCan.AttachInWatter();
                    myGui.RefreshDockerTexture(isMagnet);
                    // Joints.Count - 1 is the last joint in the rope's list.
                    rope.AttachObject(check.gameObject, rope.Joints.Count - 1, false);
                }
            }
        }
    }

}
