/*
 * Shows the end-of-mission result panel. ShowResultBox saves the best star count, hides the
 * controls and starts a sequence held in stepDraw: 1 fades the background music, 2 slides the
 * panel up from the bottom, and 3 grows the stars one by one on a win. Update advances the steps
 * and winds down the rotor or its sound, while OnGUI draws the panel and the restart and menu
 * buttons only at steps 2 and 3.
 */
using UnityEngine;

public class WinLostGui : MonoBehaviour {
	private GUISkin guiskin;
	
	private int stepDraw=0;
	private bool isWin;
	private int currentShowStar;
	private int numberOfStar;
	
	private GameObject allControl;
	private GameObject padControl;
	public Texture boxCompleteBackground;
	public Texture  starTextureOn;
	public Texture  starTextureOff;
	private float currentY;
	private float velocity;
	private	float velocity2;
	private	float velocity3;
	private float scale;
	
	private int winSize=280;

	public AudioClip audioStar;
	public AudioClip audioLandOff;
	public AudioClip audioFailed;
	private bool audioOnce;
		
	private float wait2Sec;
	
	/*Utilise pour tourner le rotor automatiquement*/
	private GameObject myHeli;
	private RotateY rotatePale1;
	private RotateZ rotatePale2;
	private AudioSource audioClic;
	private AudioSource audioFond;
	
	private Write myWrite;
	
	private float waitCONSTANT;
	private float minYFail;
	private float minYWin;
	
	private int sizeTitre;
	private bool stopPaleSound;
	private string myScore=string.Empty;
		
	void Awake () {
		guiskin = (GUISkin)Resources.Load("MainGui");		
		allControl = GameObject.Find("AllControls");
		padControl=GameObject.Find("PadControls");	
		audioFond = GameObject.Find("Main Camera").audio;		
		myHeli= GameObject.Find("Apache");
		rotatePale1= (RotateY)GameObject.Find("modele_pale1").GetComponent(typeof(RotateY));
		rotatePale2= (RotateZ)GameObject.Find("modele_pale2").GetComponent(typeof(RotateZ));	
		
		stepDraw=0;
		myWrite=(Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
	}
	
	void Start () {
		audioClic = GameObject.Find("ClicButton").audio;
		// Stays disabled until ShowResultBox enables it, so Update and OnGUI do not run before a
		// result.
		enabled = false;
	}
	
	public void ShowResultBox(bool win, int star, string score, bool tStopPaleSound){
		 
		enabled=true;
		stopPaleSound=tStopPaleSound;
		//on enregistre le meilleur score
		if(win==true){
			myScore=score;
			
			// The best star count per mission id only rises: a stored 2 and a new 1 leave 2, and
			// the stored value defaults to 0 when absent.
			int ancien = PlayerPrefs.GetInt("mission_"+Config.currentMISSION.Id,0);
			if(star>ancien)
				PlayerPrefs.SetInt("mission_"+Config.currentMISSION.Id, star);
			audio.PlayOneShot(audioLandOff);
		}
		
		//reinitialise le flag du mode low fps
		int lfps=0;
		if(Config.LOW_FPS==true)lfps=1;
		PlayerPrefs.SetInt("lowfps", lfps);
		
		if(stopPaleSound==true){
			myHeli.audio.Stop();
			if(Config.currentMISSION.Type==2)GameObject.Find("AI").audio.Stop();
		}
		
		stepDraw=1;
		isWin=win;
		
		
		// Sets where the panel stops: a failure stops at 380 scaled units, and a win puts the
		// panel's top winSize scaled units above the scaled FictifHeight.
		minYFail=380*Config.HeightRealRatio;
		minYWin=(Config.FictifHeight-winSize)*Config.HeightRealRatio;
		
		currentShowStar=0;
		
		// Example: WidthRatio 1.5 gives font size 18.
		sizeTitre=Mathf.RoundToInt(12*Config.WidthRatio);
		
		
		scale=0;
		numberOfStar=star;
		allControl.SetActive(false);
		if(Config.Pad!=0)
			padControl.SetActive(false);
		Config.showGUI=false;
		currentY=Screen.height;
		audioOnce=false;
		
		wait2Sec=0;
		if(win==true){
			waitCONSTANT=0.5f;
			myWrite.ecrire("Mission  Completed !", string.Empty,300f, 2, 1);
		}else{
			waitCONSTANT=0.5f;
			myWrite.ecrire("Mission  Failed",string.Empty, 300f, 2, 0);
			if(stopPaleSound==false)
				audio.PlayOneShot(audioFailed);
		}
	}
	
	void OnGUI(){
	
		if(stepDraw==0 || stepDraw==1)return;
		GUI.skin=guiskin;
	
		// realRatio is 0.625 of the height ratio; stars are sized and spaced with it.
		float realRatio=0.625f*Config.HeightRealRatio;

		float buttonWidth=72*Config.HeightRealRatio;
		float buttonHeight=72*Config.HeightRealRatio;
		// The panel is 308 scaled units wide, centred, and runs from currentY down to the screen
		// bottom.
		Rect p=new Rect(Screen.width/2f-154*Config.WidthRatio,currentY,308*Config.WidthRatio,Screen.height-currentY);
		
		
		if(isWin){
			GUI.DrawTexture(p, boxCompleteBackground);			
			
			Rect positionStar=new Rect();
			Vector2 myV = new Vector2(Screen.width/2-125*realRatio,320*realRatio);
			
			// Stars before currentShowStar are drawn at 100 units, and the current one at
			// 50×scale, which reaches the same 100 at scale 2. Centres are 125 units apart
			// starting 125 left of mid-screen, and only the first numberOfStar stars use the lit
			// texture.
			for(int i=0;i<=currentShowStar;i++){
				
				if(i==currentShowStar){
					positionStar.width=50*scale*realRatio;
					positionStar.height=50*scale*realRatio;
				}else if(i<currentShowStar){
					positionStar.width=100*realRatio;
					positionStar.height=100*realRatio;
				}
				
				positionStar.x=myV.x-positionStar.width/2;
				positionStar.y=myV.y-positionStar.height/2;
				
				
				if(i<numberOfStar)
					GUI.DrawTexture(positionStar, starTextureOn);
				else GUI.DrawTexture(positionStar, starTextureOff);
				
				myV.x+=125*realRatio;
			}
			
			// The shared style is changed in place, so its alignment and size are set again on
			// each call after the score label changed them.
			GUI.skin.GetStyle("GameLabelWin").fontSize=sizeTitre;
			GUI.skin.GetStyle("GameLabelWin").alignment=TextAnchor.MiddleLeft;
			
			Vector2 taille=GUI.skin.GetStyle("GameLabelWin").CalcSize(new GUIContent(": Achieve the Mission") );
			
			float espaceS=3*Config.WidthRatio;
			// w centres the legend block and is sized from the one-star label plus spacing and
			// star room.
			float w=taille.x+espaceS*2+60*Config.WidthRatio;

			Rect pText=new Rect(Screen.width/2-w/2,(p.y+winSize*Config.HeightRealRatio)-220*Config.HeightRealRatio,20*Config.WidthRatio,20*Config.HeightRatio);
			
			GUI.DrawTexture(pText, starTextureOn);
			pText.x+=pText.width+3;
			GUI.DrawTexture(pText, starTextureOn);
			pText.x+=pText.width+3;
			GUI.DrawTexture(pText, starTextureOn);
			pText.x+=pText.width+5*Config.WidthRatio;
			
			// The three-star rule text is fixed for mission type 7, type 4 with opt3 1 and type 3
			// with nonzero opt1; otherwise it is built from the mission's star fields.
			if(Config.currentMISSION.Type==7){
				GUI.Label(pText,": Landing Backwards","GameLabelWin");
			}else if(Config.currentMISSION.Type==4 && Config.currentMISSION.opt3==1){
				GUI.Label(pText,": Don't use MachineGun","GameLabelWin");
			}else if(Config.currentMISSION.Type==3 && Config.currentMISSION.opt1!=0){
				GUI.Label(pText,": Use all 3Stars Rings","GameLabelWin");
			}else GUI.Label(pText,": "+Config.currentMISSION.starmsg+" "+Config.currentMISSION.starsigne+" "+Config.currentMISSION.star3+" "+Config.currentMISSION.starunite,"GameLabelWin");
			
			
			
			pText.y+=24*Config.HeightRealRatio;
			pText.x=Screen.width/2-w/2;
			// Each lower row starts one star width plus espaceS further right, so its star column
			// ends roughly aligned with the row above.
			pText.x+=pText.width+espaceS;
			
			GUI.DrawTexture(pText, starTextureOn);
			pText.x+=pText.width+3;
			GUI.DrawTexture(pText, starTextureOn);
			pText.x+=pText.width+5*Config.WidthRatio;
			
			GUI.Label(pText,": "+Config.currentMISSION.starmsg+" "+Config.currentMISSION.starsigne+" "+Config.currentMISSION.star2+" "+Config.currentMISSION.starunite,"GameLabelWin");
			
			pText.y+=24*Config.HeightRealRatio;
			pText.x=Screen.width/2-w/2;
			pText.x+=pText.width+espaceS;
			pText.x+=pText.width+espaceS;

			GUI.DrawTexture(pText, starTextureOn);
			pText.x+=pText.width+5*Config.WidthRatio;
			GUI.Label(pText,": Achieve the Mission","GameLabelWin");
			
			pText.y+=34*Config.HeightRealRatio;
			
			
			GUI.skin.GetStyle("GameLabelWin").alignment=TextAnchor.MiddleCenter;
			GUI.skin.GetStyle("GameLabelWin").fontSize=Mathf.RoundToInt(sizeTitre*1.3f);
			
			GUI.Label(new Rect(0,pText.y,Screen.width,20),"your "+Config.currentMISSION.starmsg+" : "
				+myScore+" "
				+Config.currentMISSION.starunite,"GameLabelWin");

			
			// The buttons sit 15 scaled units above the box bottom; restart reloads the current
			// level and menu loads the "menu" scene.
			if (GUI.Button(new Rect(Screen.width/2-buttonWidth-20*Config.WidthRatio,(p.y+winSize*Config.HeightRealRatio)-buttonHeight-15*Config.HeightRealRatio,buttonWidth,buttonHeight),string.Empty,"RestartBT")){ //restart
				audioClic.Play();
				Application.LoadLevel(Application.loadedLevel);
			}
			
			if (GUI.Button(new Rect(Screen.width/2+20*Config.WidthRatio,(p.y+winSize*Config.HeightRealRatio)-buttonHeight-15*Config.HeightRealRatio,buttonWidth,buttonHeight),string.Empty,"MenuBT")){ //menu
				audioClic.Play();
				Application.LoadLevel("menu");
			}
		}else{
			GUI.DrawTexture(p, boxCompleteBackground);	
			if (GUI.Button(new Rect(Screen.width/2-buttonWidth-20*Config.WidthRatio,p.y+15*Config.HeightRealRatio,buttonWidth,buttonHeight),string.Empty,"RestartBT")){ //restart
				audioClic.Play();
				Application.LoadLevel(Application.loadedLevel);
			}
			
			if (GUI.Button(new Rect(Screen.width/2+20*Config.WidthRatio,p.y+15*Config.HeightRealRatio,buttonWidth,buttonHeight),string.Empty,"MenuBT")){ //menu
				audioClic.Play();
				Application.LoadLevel("menu");
			}
		}
	}
	
	public void Update(){
		if(stepDraw==0)return;
		if(stopPaleSound==true){
			// Rotor speed eases toward 20 over about 1.8 s. Otherwise the helicopter sound fades
			// by one third per second, and updates stop before the volume reaches 0.
			rotatePale1.setSpeedAbs( Mathf.SmoothDamp(rotatePale1.getSpeed(),20,ref velocity2, 1.8f));
			rotatePale2.setSpeedAbs(Mathf.SmoothDamp(rotatePale2.getSpeed(),20,ref velocity3, 1.8f));
		}else{
			float v=myHeli.audio.volume-Time.deltaTime/3;
			if(v>0)myHeli.audio.volume=v;
		}
		
		if(isWin==true && stepDraw==3){
				// Scale grows by 7 per second and reaches 2 in about 0.29 s, after which the next
				// star begins; the third star (index 2) stays at 2.
				scale+=Time.deltaTime*7;
				if(scale>2){
					if(currentShowStar<2){
						currentShowStar++;
						scale=0;
					}else if(currentShowStar==2) scale=2;
				}
			
		}else{
			
			if(stepDraw==1){
				wait2Sec+=Time.deltaTime;
				// The music fades linearly over waitCONSTANT: 0.25 s into 0.5 gives volume 0.5.
				if(audioFond.isPlaying==true)
					audioFond.volume=1-(wait2Sec/waitCONSTANT);
				
				if(wait2Sec>waitCONSTANT){
					stepDraw=2;
					wait2Sec=0;
					audioFond.Stop();
				}
				return;
			}
			
			if(stepDraw==2 && isWin==false){
				// SmoothDamp only approaches its target, so aiming 20 px (10 on a win) past the
				// stop line makes currentY cross it; currentY is then pinned and step 3 begins.
				currentY=Mathf.SmoothDamp(currentY,minYFail-20,ref velocity, 0.8f);
				if(currentY<=minYFail){
					currentY=minYFail;
					stepDraw=3;
				}
				
			}else if(stepDraw==2 && isWin==true){
				currentY=Mathf.SmoothDamp(currentY,minYWin-10,ref velocity, 0.8f);
				if(currentY<=minYWin){
					currentY=minYWin;
					stepDraw=3;
					// The star sound plays once, when the win panel lands.
					if(audioOnce==false && isWin==true)
						audio.PlayOneShot(audioStar);
					audioOnce=true;
				}
			}
		}

	}
}
