/*
 * Runs the rescue robot as a state machine on Step, advanced in FixedUpdate. In state 0, during
 * Config.Step 1 or 5, it plays an alert, then repeats it up to three times. walkAnim moves it to
 * state 5, which after 1.5 s shows a message and starts walking (state 1). Walking steers toward
 * successive children of "ParcoursRescue", and after the last one it goes idle (state 2) and
 * reports success. A hit from a layer 8 object turns it into a ragdoll (state 4) and fails the
 * mission 1.5 s later (state 3).
 */
using UnityEngine;

public class RobotAnim : MonoBehaviour 
{
	private float initVitesseZ = 3.0f;
    public float forceAngle = 30.0f;
	private Transform thisTransform;
	
	public AudioClip robot1;
	public AudioClip robot2;
	
	private AudioSource myAudio;
	
	private Animation myAnim;
	public bool isRogDoll = false;
	private float time;
	public float vitesseZ;
	private Vector3 robotGoal;
	/// <summary>
	/// Index 0 is the parent itself, so the route starts at index 1.
	/// </summary>
	private Transform[] allPos;
	private Param2Point myParam2Point;
	private int Step;
	
	private Vector3 tmpAngle;
	private Clignote myWarn;
	private Write myWrite;
	private HeliFailed myHeliFailed;
	
	private bool once;
	private int countAlertSound;

	// Use this for initialization
	void Start () 
	{
		myAudio = audio;
		once = false;
		countAlertSound = 0;
		Step = 0;
		// debutAcc is reused in turn. It is first the 5 s delay before the first repeat alert,
		// then the 6 s gap between repeats, then the 1.5 s move-in delay, and finally the walking
		// acceleration ramp.
		debutAcc = 5.0f;
		allPos = GameObject.Find("ParcoursRescue").GetComponentsInChildren<Transform>();
		myWarn =  (Clignote)GameObject.Find("PadFin").GetComponent(typeof(Clignote));
		myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		myHeliFailed = (HeliFailed)GameObject.Find("HeliFailed").GetComponent(typeof(HeliFailed));
		myParam2Point = new Param2Point();
		myAnim = animation;
		thisTransform = transform;
		animation.wrapMode = WrapMode.Loop;
		StepParcours = 1;
		robotGoal = allPos[StepParcours].position;
	}
	
	private int StepParcours = 1;
	float debutAcc = 6.0f;
	
	void FixedUpdate () 
	{
		switch(Step)
		{
		case 0://idle
			if(Config.Step == 1 || Config.Step == 5)
			{
				if(!once)
				{
					myAudio.panLevel = 0.0f;
					myAudio.clip = robot1;
					myAudio.Play();
					once = true;
				}
				else if(countAlertSound<3)
				{
					// Repeats come 5 s after the first alert and then every 6 s. They stop when
					// countAlertSound reaches 3, so the alert plays four times in all.
					debutAcc-=Time.fixedDeltaTime;
					if(debutAcc<0.0f)
					{
						countAlertSound++;
						debutAcc = 6.0f;
						myAudio.panLevel = 1.0f;
						myAudio.clip = robot1;
						myAudio.Play();
					}
				}
			}
			break;
		case 1:
			goAtGoal();
			break;
		case 2://idle à la fin
			break;
		case 4://lose
			// time starts at 0 on the collision. youFailed sets Step to 3, so it runs only once.
			time+=Time.fixedDeltaTime;
			if(time>1.5f)
			{
				youFailed();	
			}
			break;
		case 5://movein
			debutAcc+=Time.fixedDeltaTime;
			if(debutAcc>1.5f)
			{
				myWrite.ecrire("Robot is going to", "the rescue zone",6.0f,1,-1);
				Step = 1;
				// Resetting to 0 lets debutAcc serve as the acceleration ramp in goAtGoal.
				debutAcc = 0.0f;
				myAnim.CrossFade("walk");
				myAudio.panLevel = 0.0f;
				myAudio.clip = robot2;
				myAudio.Play();
			}
			break;
		}
	}
	
	
	private void goAtGoal()
	{
		myParam2Point.calculParam(thisTransform.position,robotGoal,thisTransform.eulerAngles.y);
            tmpAngle = thisTransform.eulerAngles;
		// The robot always turns, by forceAngle degrees per second toward the side given by the
		// sign of angleXZ. It never holds a straight heading.
		if(myParam2Point.angleXZ<0.0f)
		{
            tmpAngle.y = thisTransform.eulerAngles.y - (forceAngle * Time.fixedDeltaTime);
		}
		else
		{
            tmpAngle.y = thisTransform.eulerAngles.y + (forceAngle * Time.fixedDeltaTime);
		}
		  thisTransform.eulerAngles = tmpAngle;
		
		// debutAcc grows by 2 per second, so the speed reaches 3 after 0.5 s. At a debutAcc of 0.5
		// the speed is 1.5.
		if(debutAcc<1.0f)
		{
			debutAcc+=Time.fixedDeltaTime*2.0f;
			vitesseZ = initVitesseZ*(debutAcc/1.0f);
		}
		else vitesseZ = initVitesseZ;
           
		
		Vector3 tmpPos = thisTransform.position;
		// The robot moves along its yaw: sin gives x and cos gives z, so a yaw of 0 walks toward
		// +z.
		tmpPos.x += vitesseZ*Time.fixedDeltaTime* Mathf.Sin(thisTransform.eulerAngles.y*Mathf.Deg2Rad);
		tmpPos.z += vitesseZ*Time.fixedDeltaTime*Mathf.Cos(thisTransform.eulerAngles.y*Mathf.Deg2Rad);
		thisTransform.position = tmpPos;
		
		// Within 2 units the robot takes the next point. Past the last point it goes idle and
		// success is reported.
		if(Vector3.Distance(thisTransform.position,robotGoal)<2.0f)
		{
			StepParcours ++;
			if(StepParcours<allPos.Length)
			{
				robotGoal = allPos[StepParcours].position;
			}
			else
			{
				//succes end point
				idleAnim();
			}
		}
	}
	
	private void youFailed()
	{
		Step = 3;
		myWrite.hasFailedExplication = true;
		myWrite.failedExplication = "You have hit the Robot";
		myHeliFailed.failedFin(3);
	}
	
	private void youSuccess()
	{
		myWrite.ecrire("Robot is safe !", "Go to the red Pad",6.0f,1,-1);
		myWarn.setWarning();
		myAudio.panLevel = 0.0f;
		myAudio.clip = robot2;
		myAudio.Play();
	}
	
	
	void OnCollisionEnter(Collision check)
	{
		// The copter hitting the robot during the mission: it falls, and the mission fails 1.5 s later.
		if(check.gameObject.layer == 8 && Config.Step == 1 && Step != 3 && Step != 4)
		{
			setRogDoll(true);
			Step = 4;
			time = 0.0f;
		}
	}
	
	//Setter
	private void setRogDoll(bool isrog)
	{
		// Turning off isKinematic on every child Rigidbody hands the body to physics, with a drag
		// of 1 when it falls.
		isRogDoll = isrog;
		Component[] Rigids = GetComponentsInChildren(typeof(Rigidbody));
		foreach (Rigidbody body in Rigids)
		{
			body.isKinematic = !isrog;
			if(isrog)body.drag = 1.0f;
		}
	}
	
	/// <summary>
	/// FillWater calls this when the fires are out and opt1 is nonzero. The move-in delay is
	/// counted from 0.
	/// </summary>
	public void walkAnim()
	{
		Step = 5;
		debutAcc = 0.0f;
	}
	
	private void idleAnim()
	{
		Step = 2;
		myAnim.CrossFade("idle");
		youSuccess();
	}
}
