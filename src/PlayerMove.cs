using UnityEngine;

/// <summary>
/// Player's commands on "Apache", called by the Input scripts, MonHeli, CameraMove, Tuto and
/// HeliFailed: flight controls to CopterPhysique, view to CameraMove, pause, weapons and the action
/// of each mission type.
/// </summary>
public class PlayerMove : MonoBehaviour {

	public bool fireGun;
	public bool fireRocket;
	public int nbMit;
	public int nbRocket;
	public Transform Rocket;
	public float hzRocket = 0.5f;

	private CopterPhysique copterPhysique;
	private CameraMove myCameraMove;
	private PauseGui pauseMenu;
	private ManageGUI myGui;
	private MachineGun myMachineGun;
	private RotateY rotatePale1;
	private RotateZ rotatePale2;
	private Transform modele;
	private Transform myRocketDepart;
	private float countRocket;

	public void StartMe () {
		copterPhysique = (CopterPhysique)GetComponent(typeof(CopterPhysique));
		myCameraMove = (CameraMove)GameObject.Find("Main Camera").GetComponent(typeof(CameraMove));
		pauseMenu = (PauseGui)GameObject.Find("PauseMenu").GetComponent(typeof(PauseGui));
		myGui = (ManageGUI)GameObject.Find("GuiControl").GetComponent(typeof(ManageGUI));
		myMachineGun = (MachineGun)GetComponent(typeof(MachineGun));
		rotatePale1 = (RotateY)GameObject.Find("modele_pale1").GetComponent(typeof(RotateY));
		rotatePale2 = (RotateZ)GameObject.Find("modele_pale2").GetComponent(typeof(RotateZ));
		modele = GameObject.Find("ApacheModele").transform;
		myRocketDepart = modele.Find("departRocket");
		fireGun = false;
		fireRocket = false;
		countRocket = 0;
	}

	/// <summary>
	/// The first control that is not zero while the controls wait (Step 5) starts the mission.
	/// </summary>
	private void startMission (float input) {
		if (input != 0 && Config.Step == 5) {
			Config.Step = 1;
		}
	}

	public void Altitude (float input) {
		startMission(input);
		copterPhysique.forceY = input;
		// After the end the result box spins the rotors down itself.
		if (Config.Step != 2) {
			rotatePale1.setSpeed(input);
			rotatePale2.setSpeed(input);
		}
	}

	public void Tourner (float input) {
		startMission(input);
		copterPhysique.forceX = input;
	}

	public void Strafe (float input) {
		startMission(input);
		copterPhysique.forceXZ = input;
	}

	public void Avancer (float input) {
		startMission(input);
		copterPhysique.forceZ = input;
	}

	/// <summary>
	/// Starts a half turn to the side given (1 right, -1 left) unless one is under way.
	/// </summary>
	public void Uturn (int side) {
		if ((Config.Step == 1 || Config.Step == 5) && copterPhysique.makeDemiTour == 0) {
			copterPhysique.makeDemiTour = side;
		}
	}

	public void ResetView (bool b) {
		myCameraMove.setResetView(b);
	}

	public void RotateView (float x, float y) {
		myCameraMove.setRotate(new Vector3(x, y, 0));
	}

	public void ZoomCamera () {
		myCameraMove.switchMode(false);
	}

	public void Pause () {
		pauseMenu.askForPause();
	}

	public void FireGun () {
		fireGun = !fireGun;
		if (fireGun) nbMit++;
		myGui.RefreshFireTexture(fireRocket, fireGun);
	}

	public void FireRocket () {
		fireRocket = !fireRocket;
		if (fireRocket) nbRocket++;
		countRocket = hzRocket;
		myGui.RefreshFireTexture(fireRocket, fireGun);
	}

	public void Tuto () {
		((Tuto)GameObject.Find("Tuto").GetComponent(typeof(Tuto))).pressTutoButton();
	}

	public void Canadair () {
		((FillWater)GameObject.Find("Bucket").GetComponent(typeof(FillWater))).Vidange();
	}

	public void Docker () {
		((DockerMain)GameObject.Find("Magnet").GetComponent(typeof(DockerMain))).Magnet();
	}

	public void ToggleVisibility (bool state) {
		Utils.rendererEnable(modele.gameObject, state);
	}

	public void AllStop () {
		copterPhysique.Reset(true);
	}

	/// <summary>
	/// Fires while the weapons are on: the machine gun at its own rate, a rocket every hzRocket
	/// seconds from the front of the model.
	/// </summary>
	public void UpdateMe () {
		if (fireGun) {
			myMachineGun.UpdateMe();
		}
		if (fireRocket) {
			countRocket += Time.deltaTime;
			if (countRocket >= hzRocket) {
				countRocket = 0;
				Instantiate(Rocket, myRocketDepart.position, Quaternion.Euler(modele.eulerAngles));
			}
		}
	}

	public void FixedUpdateMe () {
		copterPhysique.FixedUpdateMe();
	}
}
