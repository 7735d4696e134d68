/*
 * Draws one of four modal dialogs over a full-screen background, chosen by showSimpleDiag: a
 * locked-mission notice (1), a mission briefing with stars and a launch button (2), a control-mode
 * description with a left-handed toggle (3), and an unlock hint (4). Button results go to the Menu
 * component on the object named Camera, through retourSimpleDiag or launchMission. Every size is a
 * base value multiplied by Config.WidthRatio or Config.HeightRealRatio, and the layout is rebuilt
 * on each GUI event. Shared skin styles are resized and recolored on the fly, so each dialog sets
 * the font sizes it needs before drawing.
 */
using UnityEngine;

public class SimpleDiag : MonoBehaviour {
		/// <summary>
		/// Loaded in Start; OnGUI changes its styles' font sizes, colors and padding, and those
		/// changes stay on the loaded skin after this dialog draws.
		/// </summary>
		GUISkin guiskin;
		/// <summary>
		/// Found by object name in Start; it receives the back, OK and Go button presses.
		/// </summary>
		Menu myMenu;
		/// <summary>
		/// Margins are scaled once in Start, so a later change to the Config ratios does not reach
		/// them.
		/// </summary>
		float padY_14;
		float padX_10;
		float padX_14;	
	
		/// <summary>
		/// 0 hides everything; 1 to 4 pick a dialog; any other nonzero value draws only the
		/// background and still consumes input.
		/// </summary>
		int showSimpleDiag;
		/// <summary>
		/// Stretched over the whole screen behind every dialog.
		/// </summary>
		public Texture2D fond;	
		Texture2D starOn;
		Texture2D starOff;
		public Texture2D selectTxt;
		/// <summary>
		/// Zero-based index into Config.AllMissions, used only by dialog 2, which displays it as
		/// currentMission+1.
		/// </summary>
		public int currentMission; 
		/// <summary>
		/// Sound of the object named ClicButton, played when the left-handed toggle changes.
		/// </summary>
		AudioSource audioClic;
		
	
		void Start () {
			showSimpleDiag= 0;			
			guiskin = (GUISkin)Resources.Load("MainGui");
			// Needs an object named Camera that carries a Menu component, because every dialog's
			// buttons call into it.
			myMenu=(Menu)GameObject.Find("Camera").GetComponent(typeof(Menu));
			padY_14=14*Config.HeightRealRatio;
			padX_10=10*Config.WidthRatio;
			padX_14=14*Config.WidthRatio;			
			
			starOn=(Texture2D)Resources.Load("img/staron");
			starOff=(Texture2D)Resources.Load("img/staroff");
			audioClic=GameObject.Find("ClicButton").audio;
			
		}
	
		/// <summary>
		/// Accepts any int without checks; see showSimpleDiag for what each value draws.
		/// </summary>
		public void showDialog(int laquelle) {
			    showSimpleDiag=laquelle;				
		}	
	
		/// <summary>
		/// A nonzero result means a dialog is currently drawn and blocking input.
		/// </summary>
		public int  getShowDialog() {
			    return showSimpleDiag;				
		}	
		/// <summary>
		/// Runs for every GUI event, and each time it recomputes the whole layout from Screen size
		/// and the Config ratios.
		/// </summary>
		void OnGUI () {
			if (showSimpleDiag==0) return;
			float winWidth=0;
			float winHeight=0;
			float topHeight=0;	
			float leftWidth=0;	
			float wBtRetour=0;
			float hBtRetour=0;
			
			GUI.skin=guiskin;
			// Lower depths draw on top, so depth 1 places this GUI beneath GUI at the default
			// depth 0.
			GUI.depth=1;
			
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), fond);
			switch (showSimpleDiag) {			
				case 1:
					winWidth=380*Config.WidthRatio;
					winHeight=210*Config.HeightRealRatio;
					leftWidth= Screen.width/2-winWidth/2;
					topHeight= Screen.height/2-winHeight/2;
					GUI.Box(new Rect(leftWidth,topHeight,winWidth,winHeight), string.Empty);
			
					int fsTitle=Mathf.RoundToInt(22*Config.WidthRatio);
					GUI.skin.GetStyle("CreditTitre").fontSize=fsTitle;
					// Saves the CreditTitre color so that, after the white third line, the shared
					// style can get its color back for later labels.
					Color base_color=GUI.skin.GetStyle("CreditTitre").normal.textColor;
						
					// Labels span the full screen width, so the CreditTitre style's alignment sets
					// their horizontal position, and each label's height equals its font size.
					GUI.Label(new Rect(0,topHeight+30*Config.HeightRealRatio,Screen.width,fsTitle), "You cannot start", "CreditTitre");				
					GUI.Label(new Rect(0,topHeight+66*Config.HeightRealRatio,Screen.width,fsTitle), "this mission", "CreditTitre");					
				
					GUI.skin.GetStyle("CreditTitre").normal.textColor=Color.white;
					GUI.Label(new Rect(0,topHeight+110*Config.HeightRealRatio,Screen.width,fsTitle), "for the moment", "CreditTitre");
					GUI.skin.GetStyle("CreditTitre").normal.textColor=base_color;					

					wBtRetour=75*Config.WidthRatio;
					hBtRetour=50*Config.HeightRealRatio;
					// The back button sits in the box's bottom-right corner, inset by half the
					// padding. With ratio 1, a 380x210 box, padX_10 of 10 and padY_14 of 14, it
					// starts at x = left+380-5-75 = left+300 and y = top+210-7-50 = top+153.
					if (GUI.Button(new Rect(leftWidth+winWidth-padX_10/2-wBtRetour,topHeight+winHeight-padY_14/2-hBtRetour,wBtRetour,hBtRetour), string.Empty, "RetourBT" )) {
							myMenu.retourSimpleDiag();
					};
				break;	
				// Same layout as dialog 1, but 450 wide for its longer lines.
				case 4:
					winWidth=450*Config.WidthRatio;
					winHeight=210*Config.HeightRealRatio;
					leftWidth= Screen.width/2-winWidth/2;
					topHeight= Screen.height/2-winHeight/2;
					GUI.Box(new Rect(leftWidth,topHeight,winWidth,winHeight), string.Empty);
			
					// fsTitle and base_color are declared in case 1; switch sections share one
					// scope, so they are reused here and assigned again before use.
					fsTitle=Mathf.RoundToInt(22*Config.WidthRatio);
					GUI.skin.GetStyle("CreditTitre").fontSize=fsTitle;
					base_color=GUI.skin.GetStyle("CreditTitre").normal.textColor;
			
					GUI.Label(new Rect(0,topHeight+30*Config.HeightRealRatio,Screen.width,fsTitle), "Find the inside secret coin", "CreditTitre");				
					GUI.Label(new Rect(0,topHeight+66*Config.HeightRealRatio,Screen.width,fsTitle), "in the tutorial's mission", "CreditTitre");					
				
					GUI.skin.GetStyle("CreditTitre").normal.textColor=Color.white;
					GUI.Label(new Rect(0,topHeight+110*Config.HeightRealRatio,Screen.width,fsTitle), "to unlock this mission", "CreditTitre");
					GUI.skin.GetStyle("CreditTitre").normal.textColor=base_color;		
					
					wBtRetour=75*Config.WidthRatio;
					hBtRetour=50*Config.HeightRealRatio;
					if (GUI.Button(new Rect(leftWidth+winWidth-padX_10/2-wBtRetour,topHeight+winHeight-padY_14/2-hBtRetour,wBtRetour,hBtRetour), string.Empty, "RetourBT" )) {
							myMenu.retourSimpleDiag();
					};
				break;				
				// The text describes the control mode chosen by Config.Pad: 0 and 1 have their own
				// text, and any other value falls to the last branch.
				case 3:
					winWidth=380*Config.WidthRatio;
					winHeight=210*Config.HeightRealRatio;
					leftWidth= Screen.width/2-winWidth/2;
					topHeight= Screen.height/2-winHeight/2;
					GUI.Box(new Rect(leftWidth,topHeight,winWidth,winHeight), string.Empty);
					if (Config.Pad==0) {
						base_color=GUI.skin.GetStyle("CreditTitre").normal.textColor;
						fsTitle=Mathf.RoundToInt(22*Config.WidthRatio);
						GUI.skin.GetStyle("CreditTitre").fontSize=fsTitle;
						GUI.Label(new Rect(0,topHeight+26*Config.HeightRealRatio,Screen.width,fsTitle), "Tilt Control", "CreditTitre");				
						GUI.skin.GetStyle("CreditTitre").normal.textColor=Color.white;
						fsTitle=Mathf.RoundToInt(16*Config.WidthRatio);
						GUI.skin.GetStyle("CreditTitre").fontSize=fsTitle;
						GUI.Label(new Rect(0,topHeight+75*Config.HeightRealRatio,Screen.width,fsTitle), "Use gyro sensor to", "CreditTitre");				
						GUI.Label(new Rect(0,topHeight+100*Config.HeightRealRatio,Screen.width,fsTitle), "control the copter", "CreditTitre");				
						GUI.Label(new Rect(0,topHeight+125*Config.HeightRealRatio,Screen.width,fsTitle), "It is a bit difficult !!", "CreditTitre");				
						GUI.skin.GetStyle("CreditTitre").normal.textColor=base_color;
					} else if (Config.Pad==1) {
						base_color=GUI.skin.GetStyle("CreditTitre").normal.textColor;
						fsTitle=Mathf.RoundToInt(22*Config.WidthRatio);
						GUI.skin.GetStyle("CreditTitre").fontSize=fsTitle;
						GUI.Label(new Rect(0,topHeight+26*Config.HeightRealRatio,Screen.width,fsTitle), "Easy Control", "CreditTitre");				
						GUI.skin.GetStyle("CreditTitre").normal.textColor=Color.white;
						fsTitle=Mathf.RoundToInt(16*Config.WidthRatio);
						GUI.skin.GetStyle("CreditTitre").fontSize=fsTitle;
						GUI.Label(new Rect(0,topHeight+75*Config.HeightRealRatio,Screen.width,fsTitle), "Classic Helidroid Joystick,", "CreditTitre");				
						GUI.Label(new Rect(0,topHeight+100*Config.HeightRealRatio,Screen.width,fsTitle), "used by very small RC-copters,", "CreditTitre");				
						GUI.Label(new Rect(0,topHeight+125*Config.HeightRealRatio,Screen.width,fsTitle), "like Picooz (Mode 4)", "CreditTitre");
						GUI.skin.GetStyle("CreditTitre").normal.textColor=base_color;						
					} else {
						base_color=GUI.skin.GetStyle("CreditTitre").normal.textColor;
						fsTitle=Mathf.RoundToInt(22*Config.WidthRatio);
						GUI.skin.GetStyle("CreditTitre").fontSize=fsTitle;
						GUI.Label(new Rect(0,topHeight+26*Config.HeightRealRatio,Screen.width,fsTitle), "Real Control", "CreditTitre");				
						GUI.skin.GetStyle("CreditTitre").normal.textColor=Color.white;
						fsTitle=Mathf.RoundToInt(16*Config.WidthRatio);
						GUI.skin.GetStyle("CreditTitre").fontSize=fsTitle;
						GUI.Label(new Rect(0,topHeight+75*Config.HeightRealRatio,Screen.width,fsTitle), "Real RC-copter's control", "CreditTitre");				
						GUI.Label(new Rect(0,topHeight+100*Config.HeightRealRatio,Screen.width,fsTitle), "used in video games like", "CreditTitre");				
						GUI.Label(new Rect(0,topHeight+125*Config.HeightRealRatio,Screen.width,fsTitle), "BattleField (Mode 2-3)", "CreditTitre");
						GUI.skin.GetStyle("CreditTitre").normal.textColor=base_color;
					}
			
					int fsToggle=Mathf.RoundToInt(15*Config.WidthRatio);
					GUI.skin.GetStyle("OptionToggle").fontSize=fsToggle;
					// A negative right overflow pulls the style's background in from the rect's
					// right edge; at ratio 1 the 281.25 px rect shows its background over only its
					// leftmost 41.875 px.
					GUI.skin.GetStyle("OptionToggle").overflow.right=Mathf.RoundToInt(-239.375f*Config.WidthRatio);
					GUI.skin.GetStyle("OptionToggle").normal.textColor=Color.black;	
					float wRect=281.25f*Config.WidthRatio;					
					float hRect=31.25f*Config.HeightRealRatio;
			
					// The toggle is drawn from Config.leftHand on every event and returns the
					// flipped value on a click, so a mismatch means the user just changed it.
					bool toggleNow=GUI.Toggle(new Rect(leftWidth+padX_10,topHeight+winHeight-hRect-padY_14,wRect,hRect), Config.leftHand, "Left-Handed Mode", "OptionToggle");
					
					// The new value goes into Config at once and into PlayerPrefs under "lefthand"
					// as 1 or 0, so it persists between sessions.
					if (toggleNow!=Config.leftHand) {
						Config.leftHand=toggleNow;
						audioClic.Play();
						if (toggleNow) {
							PlayerPrefs.SetInt("lefthand",1);					
						}
						else {
							PlayerPrefs.SetInt("lefthand",0);					
						}
						if (Config.DEBUG) {
							Debug.Log("Config.leftHand = "+toggleNow);				
						}
					}
								
					GUI.skin.GetStyle("OptionToggle").normal.textColor=Color.black;
						
					wBtRetour=81.25f*Config.WidthRatio;
					hBtRetour=50*Config.HeightRealRatio;
			
					// LongBT gets its own font size and padding in dialog 2, so this dialog sets
					// them again.
					GUI.skin.GetStyle("LongBT").fontSize=Mathf.RoundToInt(18*Config.WidthRatio);
					GUI.skin.GetStyle("LongBT").padding.top=Mathf.RoundToInt(3*Config.HeightRatio);
			
					// The right inset uses padX_14, so it is half of 14 here, not half of 10 as in
					// the back buttons.
					if (GUI.Button(new Rect(leftWidth+winWidth-padX_14/2-wBtRetour,topHeight+winHeight-padY_14/2-hBtRetour,wBtRetour,hBtRetour), "OK", "LongBT" )) {
							myMenu.retourSimpleDiag();
					};
				break;
				// Mission briefing for Config.AllMissions[currentMission]: a title, a framed
				// thumbnail with 0 to 3 earned stars, an objective line, the star rules, then Go
				// and back buttons.
				case 2:					
					winWidth=400*Config.WidthRatio;
					winHeight=295*Config.HeightRealRatio;
					leftWidth= Screen.width/2-winWidth/2;
					topHeight= Screen.height/2-winHeight/2;
					GUI.Box(new Rect(leftWidth,topHeight,winWidth,winHeight), string.Empty);
											
					// Rounded to whole pixels, then used both as the font size and as the label
					// height.
					float fsMissionTitle=Mathf.RoundToInt(27*Config.WidthRatio);
					GUI.skin.GetStyle("MissionLabel").fontSize=Mathf.RoundToInt(fsMissionTitle);
											
					// Unlike the other dialogs, this label spans only the box width.
					GUI.Label(new Rect(leftWidth,topHeight+20*Config.HeightRealRatio,winWidth,fsMissionTitle), Config.AllMissions[currentMission].line1, "MissionLabel");	
					
					
					float wTex=110*Config.WidthRatio;
					float hTex=110*Config.HeightRealRatio;
					Rect rTex = new Rect(leftWidth+20*Config.WidthRatio,topHeight+65*Config.HeightRealRatio,wTex,hTex);
					// The thumbnail sits inside the frame, 3.125 right and 31.25 down (both
					// scaled), which leaves the frame's top strip for the number and the stars.
					Rect rTexSmall = new Rect(rTex.x+3.125f*Config.WidthRatio,rTex.y+31.25f*Config.HeightRealRatio, 105*Config.WidthRatio, 74.375f*Config.HeightRealRatio);
			
					float wStar=23.125f*Config.WidthRatio;
					float hStar=23.125f*Config.HeightRealRatio;
					float starNudgeY=0;
					// Keeps stars square: when the scaled width is the smaller side, the height is
					// cut to the width and the star moves down by half the difference. For
					// example, 23 by 30 gives a nudge of floor(3.5) = 3 and a 23x23 star.
					if (wStar<hStar) {
						starNudgeY=Mathf.Floor((hStar-wStar)/2);
						hStar=wStar;
					}
					// At ratio 1 the stars are 24.375 apart, which is 1.25 more than their width.
					Rect r_Star1 = new Rect(rTex.x+33.125f*Config.WidthRatio,rTex.y+4.375f*Config.HeightRealRatio+starNudgeY,wStar,hStar);
					Rect r_Star2 = new Rect(rTex.x+57.5f*Config.WidthRatio,rTex.y+4.375f*Config.HeightRealRatio+starNudgeY,wStar,hStar);
					Rect r_Star3 = new Rect(rTex.x+81.875f*Config.WidthRatio,rTex.y+4.375f*Config.HeightRealRatio+starNudgeY,wStar,hStar);
					
					int fsSelect=Mathf.RoundToInt(15*Config.WidthRatio);
					GUI.skin.GetStyle("SelectLabel").fontSize=fsSelect;					
					Rect rSelectLabel = new Rect(rTex.x+2.5f*Config.WidthRatio, rTex.y+5*Config.HeightRealRatio, 27.5f*Config.WidthRatio, 25.625f*Config.HeightRealRatio);
			   
			
					// The thumbnail is loaded on every GUI event from "mission/m" plus the mission
					// Id, so Id 5 gives mission/m5.
					GUI.DrawTexture(rTexSmall, (Texture2D)Resources.Load("mission/m"+Config.AllMissions[currentMission].Id));
					// The frame is drawn after the thumbnail, so it covers it.
					GUI.DrawTexture(rTex, selectTxt);		
					
					// The saved star count is read from "mission_" plus the Id, with 0 when no
					// value is stored. Star k lights when the count is at least k, so 2 lights the
					// first two stars.
					int nb_star=PlayerPrefs.GetInt("mission_"+Config.AllMissions[currentMission].Id,0);
					if (nb_star>0) {
						GUI.DrawTexture(r_Star1, starOn);					
					} else {
						GUI.DrawTexture(r_Star1, starOff);
					}
					if (nb_star>1) {
						GUI.DrawTexture(r_Star2, starOn);					
					} else {
						GUI.DrawTexture(r_Star2, starOff);
					}
					if (nb_star>2) {
						GUI.DrawTexture(r_Star3, starOn);					
					} else {
						GUI.DrawTexture(r_Star3, starOff);
					}				
					GUI.Label(rSelectLabel, (currentMission+1).ToString(), "SelectLabel");
					//Target
					float wTargetBT=0;
					float hTargetBT=0;
					GUI.skin.GetStyle("GameLabel3").fontSize=Mathf.RoundToInt(14*Config.WidthRatio);				
					// The label is measured so its rect can be centered: a text 200 px wide starts
					// at Screen.width/2-100, 15 scaled pixels below the frame.
					Vector2 tailleLabel = GUI.skin.GetStyle("GameLabel3").CalcSize(new GUIContent(Config.AllMissions[currentMission].line2));
					wTargetBT=tailleLabel.x;
					hTargetBT=tailleLabel.y;
					Rect r_line2 = new Rect(Screen.width/2-wTargetBT/2, rTex.y+rTex.height+15*Config.HeightRealRatio, wTargetBT, hTargetBT);
					GUI.Label(r_line2, Config.AllMissions[currentMission].line2, "GameLabel3");
					//Stats
					int fsStat=Mathf.RoundToInt(12*Config.WidthRatio);
					GUI.skin.GetStyle("GameLabelWin").fontSize=fsStat;
					GUI.skin.GetStyle("GameLabelWin").alignment=TextAnchor.MiddleLeft;
			
		
					float space=3*Config.WidthRatio;
			
					// Three rows to the right of the frame show the rules: three stars for the
					// 3-star rule, two for the 2-star rule, and one for finishing.
					Rect rTrophy = new Rect(rTex.x+rTex.width+15*Config.WidthRatio,rTex.y+16*Config.HeightRealRatio,20*Config.WidthRatio,20*Config.HeightRatio);
			
			
					GUI.DrawTexture(rTrophy,starOn);
					// Icons step by their width plus 3 unscaled pixels, and the text starts 5
					// scaled pixels after the last icon.
					rTrophy.x+=rTrophy.width+3;
					GUI.DrawTexture(rTrophy,starOn);
					rTrophy.x+=rTrophy.width+3;
					GUI.DrawTexture(rTrophy,starOn);
					rTrophy.x+=rTrophy.width+5*Config.WidthRatio;
					// Some mission types and options replace the generic 3-star text, which is
					// otherwise built from starmsg, starsigne, star3 and starunite.
					if (Config.AllMissions[currentMission].Type==7) { // MISSION TYPE 7
						GUI.Label(rTrophy, ": Landing Backwards", "GameLabelWin");							
					}
					else if (Config.AllMissions[currentMission].Type==4 && Config.AllMissions[currentMission].opt3==1) { // MISSION TYPE 4 AVEC OPTION
						GUI.Label(rTrophy, ": Don't use MachineGun", "GameLabelWin");
					} 
					else if (Config.AllMissions[currentMission].Type==3 && Config.AllMissions[currentMission].opt1!=0) { // MISSION TYPE 3 AVEC OPTION
						GUI.Label(rTrophy, ": Use all 3Stars Rings", "GameLabelWin");
					}
					else {
						GUI.Label(rTrophy,": "+Config.AllMissions[currentMission].starmsg+" "+Config.AllMissions[currentMission].starsigne+" "+
							Config.AllMissions[currentMission].star3+" "+Config.AllMissions[currentMission].starunite, "GameLabelWin");
					}
					// Each row sits 24 scaled pixels below the one before.
					rTrophy.y+=24*Config.HeightRealRatio;
			
			
					rTrophy.x= rTex.x+rTex.width+15*Config.WidthRatio;
					// Rows 2 and 3 start one and two icon widths (plus space) further right. At
					// ratio 1 space is 3, so their stars line up with the last stars of row 1.
					rTrophy.x+= rTrophy.width+ space;
					GUI.DrawTexture(rTrophy,starOn);
					rTrophy.x+=rTrophy.width+3;
					GUI.DrawTexture(rTrophy,starOn);
					rTrophy.x+=rTrophy.width+5*Config.WidthRatio;
					GUI.Label(rTrophy, ": "+ Config.AllMissions[currentMission].starmsg+" "+Config.AllMissions[currentMission].starsigne+" "+ 
						Config.AllMissions[currentMission].star2+" "+Config.AllMissions[currentMission].starunite, "GameLabelWin");
					rTrophy.y+=24*Config.HeightRealRatio;
			
					rTrophy.x= rTex.x+rTex.width+15*Config.WidthRatio;
					rTrophy.x+= rTrophy.width+ space;
					rTrophy.x+= rTrophy.width+ space;
					GUI.DrawTexture(rTrophy,starOn);
					rTrophy.x+=rTrophy.width+5*Config.WidthRatio;
					GUI.Label(rTrophy, ": Achieve the Mission", "GameLabelWin");
					
			
					//Launch Mission
				
					float wBt=0;
					float hBt=0;
	
					GUI.skin.GetStyle("LongBT").fontSize=Mathf.RoundToInt(20*Config.WidthRatio);
					GUI.skin.GetStyle("LongBT").padding.top=Mathf.RoundToInt(4*Config.HeightRatio);
					
					wBt=125*Config.WidthRatio;
					hBt=56.25f*Config.HeightRealRatio;
					string labelBt= "Go !";
					
		
					// Go is centered horizontally and inset the full padY_14 from the box bottom.
					if (GUI.Button(new Rect(Screen.width/2-wBt/2, topHeight+winHeight-hBt-padY_14, wBt, hBt), labelBt, "LongBT" )) {
							// launchMission gets the zero-based index, not the number shown.
							myMenu.launchMission(currentMission);	
					}
				
			
						
					wBtRetour=75*Config.WidthRatio;
					hBtRetour=50*Config.HeightRealRatio;
					// This back button is inset the full padY_14 from the bottom, while dialogs 1,
					// 3 and 4 use half of it.
					if (GUI.Button(new Rect(leftWidth+winWidth-padX_10/2-wBtRetour,topHeight+winHeight-padY_14-hBtRetour,wBtRetour,hBtRetour), string.Empty, "RetourBT" )) {
							myMenu.retourSimpleDiag();
					};
				break;
			}
			// The event is consumed on every input pass while a dialog is open, so the dialog blocks
			// input to any GUI drawn after it.
			if (Event.current.type != EventType.Layout && Event.current.type != EventType.Repaint)
				Event.current.Use ();
		}
}
