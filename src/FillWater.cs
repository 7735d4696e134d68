/*
 * Runs the water tanker. Inside a trigger on layer 4 during Step 1 it fills by one unit per
 * second, up to CONTENANCE. Vidange toggles dumping, which drains the tank, scales the water
 * particles and sound, and raises totalUse as the score. At 10 Hz, Update checks whether every
 * FireWater under "AllFire" has Life 0. When they all do, it ends the mission with a message, or
 * starts the robot walking when mission opt1 is nonzero. The same 10 Hz step raycasts down onto
 * the fire below to highlight it, and damages it while dumping. missionOK turns totalUse into a
 * star grade.
 */
using UnityEngine;

public class FillWater : MonoBehaviour 
{
	public bool filling;
	public bool vidanging;
	
	/// <summary>
	/// The tank's capacity, which takes 5 seconds of filling to reach.
	/// </summary>
	private float CONTENANCE = 5.0f;
	private float coef = 1.0f;
	
	private float currentFill;
	private float totalUse;
	
	
	private GUITexture guiJaugeWater;
	private GUITexture guiFillJauge;
	
	private ManageGUI myGui;
	
	private Transform watterEffect;
	private Transform thisTransform;
	
	private float freqHz;
	
	private bool isItTheEnd;
	
	/// <summary>
	/// Only layer 18 is hit by the downward ray that finds the fire below.
	/// </summary>
	private int layerMaskFire = 1 << 18;
	
	private FireWater[] allChildren;
	
	private float initMinEmmision = 150.0f;
	private AudioSource thisAudio;
	
	private Clignote myWarn;
	
	private Write myWrite;
	bool isFinnished;
	public RobotAnim myRobot;
	void Awake () 
	{
		allChildren = (GameObject.Find("AllFire")).GetComponentsInChildren<FireWater>();
		guiFillJauge = (GUITexture)GameObject.Find("FillButton").GetComponent(typeof(GUITexture));
		guiJaugeWater = (GUITexture)GameObject.Find("JaugeWaterButton").GetComponent(typeof(GUITexture));
		myGui = (ManageGUI)GameObject.Find("GuiControl").GetComponent(typeof(ManageGUI));
		watterEffect = GameObject.Find("WaterFall1").transform;
		myWarn =  (Clignote)GameObject.Find("PadFin").GetComponent(typeof(Clignote));
		
		myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
	}
	
	// Use this for initialization
	void Start () 
	{
		thisAudio = audio;
		thisAudio.volume = 0.8f;
		filling = false;
		currentFill = 0;
		totalUse= 0;
		// Converts fill units to gauge pixels as the gauge height, minus 12 scaled pixels, divided
		// by 5. For example, a height of 112 with HeightRatio 1 gives 20 pixels per unit.
		coef = ((guiJaugeWater.pixelInset.height-(12 *Config.HeightRatio))/CONTENANCE);
		thisTransform = transform;
		freqHz = 0.1f;
		
		// The emission set in the editor is kept so the last unit of water can scale it down.
		initMinEmmision = watterEffect.particleEmitter.minEmission;
		isFinnished = false;
		Config.winScore = "0";
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The water effect follows 0.5 units below the tanker every frame.
		Vector3 posWaterEffect = thisTransform.position;
		posWaterEffect.y-=0.5f;
		watterEffect.position = posWaterEffect;
		
		//delai gestion 10Hz
		freqHz+=Time.deltaTime;
		// The timer is reset to 0 rather than carrying the remainder, so ticks are at least 0.1 s
		// apart. After the end, or in Step 2, the fire checks stop.
		if(freqHz>=0.1f && Config.Step!=2 && !isFinnished) 
		{
			freqHz = 0.0f;
			isItTheEnd = true;
			foreach(FireWater go in allChildren)
			{
				// Every fire's floor marker is reset here, so after the raycast only the fire
				// directly below stays highlighted.
				if(go.Life>0.0f)isItTheEnd = false;
				go.setOnFloor(false);
			}
			if(isItTheEnd)
			{
				isFinnished = true;
                if (Config.currentMISSION.opt1 == 0)
                {
                    myWrite.ecrire("Fire is extinguished !", "Go to the red Pad", 6.0f, 1, -1);
                    myWarn.setWarning();
                }
                else
                {
                    myRobot.walkAnim();
                }
			}
			//Gestion RayCasting for water stuff
			RaycastHit hit;
			// The ray reaches 20 units down. While dumping, the fire hit takes one opt2 of damage
			// per tick, at most 10 times a second.
			if(Physics.Raycast(thisTransform.position,-Vector3.up,out hit,20.0f,layerMaskFire))
			{
				FireWater fire = ((FireWater)hit.transform.GetComponent(typeof(FireWater))) ;
				if(vidanging)
					fire.isCollidedWater();
				fire.setOnFloor(true);
			}
		}
		
		if(filling) //Remplissage du watter tanker
		{
			// Filling at one unit per second fills the tank in 5 seconds. At capacity the value is
			// clamped.
			if(currentFill<CONTENANCE)
			{
				currentFill+=Time.deltaTime;
				Rect rectDraw = guiFillJauge.pixelInset;
				rectDraw.height = currentFill * coef; 
				guiFillJauge.pixelInset  = rectDraw;
			}
			else currentFill = CONTENANCE;
		}
		
		if(vidanging) //levidange sur le feu 
		{
			if(currentFill>0.0f)
			{
				//animation baisse jauge
				currentFill-=Time.deltaTime/2.0f;
				totalUse+=Time.deltaTime*2.0f;
				Config.winScore = totalUse.ToString("F1");
				
				Rect rectDraw = guiFillJauge.pixelInset ;
				rectDraw.height = currentFill*coef;
				guiFillJauge.pixelInset  = rectDraw ;
				
				// Above one unit the sound plays at full volume. Over the last unit, emission and
				// volume scale with the fill, so 0.5 left gives half the emission and a volume of
				// 0.5.
				if(currentFill>1.0f)
				{
					thisAudio.volume = 1.0f;
				}
				else
				{
					watterEffect.particleEmitter.minEmission = initMinEmmision*currentFill; 
					watterEffect.particleEmitter.maxEmission = initMinEmmision*currentFill; 
					if(currentFill>=0.0f)thisAudio.volume = currentFill;
				}
				
			}
			else
			{
				vidanging = false;
				currentFill = 0;
				watterEffect.particleEmitter.emit = false;
				thisAudio.Pause();
				myGui.RefreshCanadairTexture(filling, vidanging, currentFill);
			}
		}
		
	}
	
	void OnTriggerEnter(Collider check)
	{
		if(check.gameObject.layer == 4 && Config.Step==1)
		{
			filling = true;
			// Entering water while dumping calls Vidange, which stops the dump because vidanging
			// is true.
			if(vidanging)Vidange(); //end of process
			myGui.RefreshCanadairTexture(filling, vidanging, currentFill);
			
		}
	}
	
	void OnTriggerExit(Collider check)
	{
		if(check.gameObject.layer == 4 && Config.Step==1)
		{
			filling = false;
			myGui.RefreshCanadairTexture(filling, vidanging, currentFill);
		}
	}
	
	/// <summary>
	/// Vidange is a toggle. It stops a running dump, or starts one only when there is water and the
	/// tank is not filling. Starting resets emission to 100.
	/// </summary>
	public void Vidange()
	{
		if(vidanging)
		{
			vidanging = false;
			thisAudio.Pause();
			myGui.RefreshCanadairTexture(filling, vidanging, currentFill);
			watterEffect.particleEmitter.emit = false;
		}
		else if(currentFill>0.0f && filling == false)
		{
			vidanging = true;
			thisAudio.Play();
			myGui.RefreshCanadairTexture(filling, vidanging, currentFill);
			watterEffect.particleEmitter.emit = true;
			watterEffect.particleEmitter.minEmission = 100; 
			watterEffect.particleEmitter.maxEmission = 100; 
		}
	}
	public void missionOK()
	{
		// Lower use earns more stars: at most star3 gives 3, at most star2 gives 2, and anything
		// else gives 1.
		float roundScore = Mathf.Round(totalUse*10)/10;
        if (roundScore <= Config.currentMISSION.star3)
            Config.winNbStar = 3;
        else if (roundScore <= Config.currentMISSION.star2)
            Config.winNbStar = 2;
		else
		Config.winNbStar = 1;
		Config.winScore = roundScore.ToString("F1");
	}
}
