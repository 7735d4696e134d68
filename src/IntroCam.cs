/*
 * Plays a scripted camera fly-through before play starts, while Config.Step is 4. Start gathers
 * the marker transforms under the IntroCam object, gives the first three markers their captions
 * from the current mission, and precomputes the direction from which the final shot frames the
 * Apache. Each LateUpdate waits out the current pause, then eases the camera along one leg from
 * marker to marker with propeller sound and a caption. A last leg eases from the final marker to a
 * pose behind the target and then sets Step to 0. Once Step is anything but 4, including after a
 * tap skip, it starts the looping music and disables itself.
 */
using System;
using UnityEngine;


public class IntroCam : MonoBehaviour
{
	
	private Transform thisTransform;
	private float delta;
	private int currentStep;
	private Vector3 currentPos;
	private Vector3 currentVue;
	private Vector3 tmpAngle2;
	private bool once;
	private bool once2;
	private float waitXsec = 0.5f;
	private Transform[] allPos;
	private IntroCamInit tmpCamInit;
	private float waitTime;
	private Transform target;
	private Vector3 direction;
	private Vector3 lastPos;
	public AudioClip airMove;
	public AudioClip musicFond;
	private AudioSource myAudio;
	private Write myWrite;
	private float wait2sec;
	
	
	void Start () {
		
		thisTransform = transform;
		// delta runs from -π to 0 over each leg; the easing weight (cos(delta)+1)/2 is 0 at -π and
		// 1 at 0.
		delta = 0-Mathf.PI;
		currentStep = 1;
		once = false;
		once2 = false;
		waitTime = 0;
		wait2sec = 0;
		myAudio = audio;
		
		//allPos
		GameObject allCamPos = GameObject.Find("IntroCam");
		// Without a marker object there is no fly-through: the component turns itself off, and
		// Step 0 lets play begin at once.
		if (allCamPos==null) //pas de spline
		{
			enabled = false;	
			Config.Step = 0;
		}else{
			
			//compute direction
			allPos = allCamPos.GetComponentsInChildren<Transform>();
			// The first three legs take their captions from the mission.
			string[] captions = { Config.currentMISSION.introCam1, Config.currentMISSION.introCam2, Config.currentMISSION.introCam3 };
			// GetComponentsInChildren includes the IntroCam transform itself at index 0, so
			// markers start at index 1; caption k goes to marker k, for at most three markers.
			for (int i = 1; i < allPos.Length && i <= captions.Length; i++)
				((IntroCamInit)allPos[i].GetComponent(typeof(IntroCamInit))).Write = captions[i - 1];
			// A vector pointing back along -z and tilted up by AngleCam degrees; with the default
			// 13, y is tan 13° ≈ 0.23 before normalizing.
			Vector3 localDir =new Vector3(0.0f ,Mathf.Tan(Config.currentMISSION.AngleCam*Mathf.PI/180.0f)  ,-1.0f);
			localDir.Normalize();
			
			target = GameObject.Find("Apache").transform;
			myWrite = (Write)gameObject.GetComponent(typeof(Write));
			Vector3 initCam = Config.currentMISSION.initCam;
			// Turning by the Apache's yaw plus initCam keeps the final shot's angle relative to
			// the way the helicopter faces.
			direction =Quaternion.Euler(0.0f + initCam.x,target.eulerAngles.y + initCam.y,0.0f + initCam.z)*localDir;
			
			// Placing the camera on the first marker means the first frame already shows the start
			// of leg 1.
			if(allPos.Length>1)
			{				
				//set 1st position
				currentPos = allPos[1].position;
				currentVue = allPos[1].eulerAngles;
				thisTransform.position = currentPos;
				thisTransform.eulerAngles = currentVue;
			}
		}
	}
	
	//normaliser les angles
	Vector3 normalizeAngle(Vector3 pos,Vector3 pos2,bool shortAngle)
	{
		// Shifts each Euler component of pos2 by a whole turn so that interpolating from pos takes
		// the wanted route. With shortAngle, a jump over 180° is wrapped: from 350 to 10 gives
		// 370, a 20° sweep. Otherwise any unequal jump under 180° gets 360 added: from 10 to 30
		// gives 390, a 380° sweep.
		float a = pos2.x;
		float b = pos2.y;
		float c = pos2.z;
		
		if(shortAngle)
		{
			if(Mathf.Abs(pos2.x - pos.x)>180)
			{
				if(pos2.x-pos.x<0)
				{
					a +=360;
				}else{
					a -=360;
				}
			}
			
			if(Mathf.Abs(pos2.y - pos.y)>180)
			{
				if(pos2.y-pos.y<0)
				{
					b +=360;
				}else{
					b -=360;
				}
			}
			
			if(Mathf.Abs(pos2.z - pos.z)>180)
			{
				if(pos2.z-pos.z<0)
				{
					c +=360;
				}else{
					c -=360;
				}
			}
		}else{
			
			if(Mathf.Abs(pos2.x - pos.x)<180 && pos.x!=pos2.x)
			{
				a += 360;
			}
			
			if(Mathf.Abs(pos2.y - pos.y)<180 && pos.y!=pos2.y)
			{
				b += 360;
			}
			
			if(Mathf.Abs(pos2.z - pos.z)<180 && pos.z!=pos2.z)
			{
				c += 360;
			}
		}
		
		return new Vector3(a,b,c);
	}
	
	

	void LateUpdate () {
		
		//on verifie si on a pas accélerer l'intro
		if(Config.Step!=4)
		{
			// Step differs from 4 once the intro ends or is skipped; the music starts only once
			// because the component then disables itself.
			myAudio.clip = musicFond;
			myAudio.loop = true;
			myAudio.volume =0.7f;
			myAudio.pitch = 1f;
			if(!Config.muteMusic)
			{
				myAudio.PlayDelayed(1.5f);
			}
			enabled = false;
			return;
		}
		
		
		//on incremente le timer
		if(wait2sec<0.5f)
		{
			// Taps during the first half second of the intro are ignored; after that, a tap skips
			// it.
			wait2sec += Time.deltaTime;
		}
		
		if(Input.touchCount > 0 || Input.GetMouseButton(0))
		{
			if(wait2sec >= 0.5f)
			{
				myWrite.Clear();
			// With Step 0, the next LateUpdate takes the branch above, starting the music and
			// disabling this component.
			Config.Step = 0;
			return;
			}
			
		}
		
		
		// A pause before each leg: 0.5 s before the first, then the finished leg's marker Wait
		// (0.9 s by default).
		if(waitXsec>0)
		{
			waitTime += Time.deltaTime;
			if(waitTime>= waitXsec)
			{
				waitTime=0;
				waitXsec = 0;
			}else{
				return;
			}
		}
		

		//si on n'a pas atteint le dernier step,
		if(currentStep<allPos.Length-1)
		{
			// Each leg eases from marker currentStep to currentStep+1 and lasts π/Speed seconds,
			// about 2.6 s at the default Speed 1.2.
			if(delta<=0)
			{
				//son des hélices
				if(!once)
				{
					// The marker component and the wrapped target angles are fetched once per leg.
					once= true;
					
					//récupere le component
					tmpCamInit =(IntroCamInit) allPos[currentStep].GetComponent(typeof(IntroCamInit));
					
					//normalise les angles
					tmpAngle2 = normalizeAngle(allPos[currentStep].eulerAngles,allPos[currentStep+1].eulerAngles,tmpCamInit.shortAngle);
					
					// Propeller pitch rises by 0.1 per leg: 0.4 on leg 1, 0.5 on leg 2.
					myAudio.pitch = 0.4f + (currentStep-1)*0.1f;
					myAudio.clip=airMove;
					myAudio.volume=1;
					myAudio.PlayDelayed(0.5f);
				}
				
				//ecrire texte
				if(!once2 && delta>= 0-Mathf.PI/4)
				{
					// The caption appears once delta reaches -π/4, when about 85% of the leg is
					// covered ((cos(-π/4)+1)/2 ≈ 0.85).
					once2 = true;
					myWrite.ecrire(tmpCamInit.Write,string.Empty,tmpCamInit.WriteSec,0,0);
				}
		
				//calcul interpolation
				interpolationVectorPos(allPos[currentStep].position,allPos[currentStep+1].position,delta );
				// Rotation eases toward the wrapped angles rather than the next marker's raw
				// angles, so shortAngle decides the sweep direction.
				interpolationVectorVue(allPos[currentStep].eulerAngles,tmpAngle2,delta );
			}else{
				//init
				delta = 0-Mathf.PI;
				// Leg finished: the easing and flags are reset, the camera snaps to the next
				// marker, and the finished leg's Wait becomes the next pause.
				once = false;
				once2 = false;
				//passe à l'itineraire suivant
				currentStep++;
				//on assigne la pos saut au prochain
				currentPos = allPos[currentStep].position;
				currentVue =allPos[currentStep].eulerAngles;
				waitXsec = tmpCamInit.Wait;
			}
					
			// Speed comes from the marker that began the leg, so a marker's Speed governs the leg
			// leaving it.
			delta += Time.deltaTime*tmpCamInit.Speed;
			//deplace la camera
			thisTransform.position = currentPos;
			thisTransform.eulerAngles = currentVue;
		
		}else{
			//sinon dernière position
			
			//init une fois
			if(delta<=0)
			{	
				if(!once)
				{
					// Final leg: from the last marker to a pose DistanceCam along direction from
					// the Apache, aimed at the target point; a nonzero TargetCam lowers that point
					// by that many units.
					once= true;
					myAudio.pitch = 0.4f + (currentStep-1)*0.1f;
					myAudio.clip=airMove;
					myAudio.volume=1;
					if(Config.currentMISSION.Type!=9) //1080
					{
						myAudio.PlayDelayed(0.5f);
					}
					//recupere le init
					tmpCamInit =(IntroCamInit) allPos[currentStep].GetComponent(typeof(IntroCamInit));
					
					//calcule la derniere position finale de camera
					Vector3 tmpVecTarget = target.position;
					if(Config.currentMISSION.TargetCam!=0)
					{
						tmpVecTarget.y -=Config.currentMISSION.TargetCam;
					}
					lastPos = tmpVecTarget + direction * Config.currentMISSION.DistanceCam;
					
					if(Config.currentMISSION.Type==9) //1080
					{
						lastPos = new Vector3(-66.50198f, 16.71162f, 91.42216f);
					}
										
					// The first marker's transform is moved and turned with LookAt only to obtain
					// the final pose's Euler angles.
					allPos[1].position = lastPos;
					allPos[1].LookAt(tmpVecTarget);
					
					//normalise les angles
					tmpAngle2 = normalizeAngle(allPos[currentStep].eulerAngles,allPos[1].eulerAngles,tmpCamInit.shortAngle);
					
				}
				
				
				//ecrire texte
				if(!once2 && delta>= 0-Mathf.PI/4)
				{
					once2 = true;
					if(Config.currentMISSION.TargetCam!=0)
					{
						myWrite.ecrire(tmpCamInit.Write,string.Empty,tmpCamInit.WriteSec,2,0);
					}else{
						myWrite.ecrire(tmpCamInit.Write,string.Empty,tmpCamInit.WriteSec,0,0);
					}
				}
				
				
				//calcul interpolation
				interpolationVectorPos(allPos[currentStep].position,lastPos,delta );
				interpolationVectorVue(allPos[currentStep].eulerAngles,tmpAngle2,delta );
				
				
				thisTransform.eulerAngles = currentVue;
				thisTransform.position = currentPos;
				delta += Time.deltaTime*tmpCamInit.Speed;
				
			}else{
			
				//afichage du heli et du reste du gui
				Config.Step = 0;
				
				// Step 0 is already set, so the next frame starts the music and disables this
				// component.
				delta = 0-Mathf.PI;
				once = false;
				once2 = false;
				wait2sec = 0;
				
			}
		}
	}
	
	/// <summary>
	/// Cosine ease-in-out driven by the delta field: at delta -π/2 the weight is 0.5, so the camera
	/// sits halfway between start and end.
	/// </summary>
	void interpolationVectorPos(Vector3 start,Vector3 end ,float dt)
	{
		currentPos.x = start.x + (end.x - start.x)*(Mathf.Cos(delta) +1)/2;
		currentPos.y = start.y + (end.y - start.y)*(Mathf.Cos(delta) +1)/2;
		currentPos.z = start.z + (end.z - start.z)*(Mathf.Cos(delta) +1)/2;
	}
	
	/// <summary>
	/// The same easing is applied to each Euler component, which is why normalizeAngle wraps the
	/// target first.
	/// </summary>
	void interpolationVectorVue(Vector3 start,Vector3 end ,float dt)
	{
		currentVue.x = start.x + (end.x - start.x)*(Mathf.Cos(delta) +1)/2;
		currentVue.y = start.y + (end.y - start.y)*(Mathf.Cos(delta) +1)/2;
		currentVue.z = start.z + (end.z - start.z)*(Mathf.Cos(delta) +1)/2;
	}
	
	
	
}
