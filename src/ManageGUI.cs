/*
 * Lays out the on-screen touch controls once in Awake. It loads the button textures and scales
 * reference sizes by the Config ratios, capping or replacing them for tablet and mini layouts. It
 * then finds the pad and button objects by name and positions them according to pad mode,
 * handedness and mission type, and starts them. Config.currentMISSION.TypeSB chooses both the
 * layout and which Refresh methods change anything. During play, those methods swap the fire and
 * canadair button textures to reflect game state.
 */
using UnityEngine;

public class ManageGUI : MonoBehaviour {
	
	/// <summary>
	/// Values assigned to these public fields are overwritten in Awake by named scene lookups, so
	/// the scene needs LeftPad, CenterPad, RightPad, CameraButton, PauseButton, FireButton and
	/// CanadairButton, each carrying the cast component types.
	/// </summary>
	public GUITexture guiLeftPad;
	public GuiPad padLeftPad;
	
	public GUITexture guiCenterPad;
	public GuiPad padCenterPad;
	
	public GUITexture guiRightPad;
	public GuiPad padRightPad;
	
	public GuiButton buttonCamera;
	public GUITexture guiCamera;
	
	public GuiButton buttonFire;
	public GUITexture guiFire;
	
	public GuiButton buttonPause;
	public GUITexture guiPause;
	
	public GuiButton buttonCanadair;
	public GUITexture guiCanadair;
	
	/// <summary>
	/// Gauge textures are found in Awake from JaugeWaterButton and FillButton and are shown only in
	/// mission type 1.
	/// </summary>
	private GUITexture guiJaugeWater;
	private GUITexture guiFillJauge;
	/// <summary>
	/// Fire0 to Fire3 load from file names in reverse order; RefreshFireTexture indexes them by the
	/// rocket and gun flags.
	/// </summary>
	private Texture2D Fire0;
	private Texture2D Fire1;
	private Texture2D Fire2;
	private Texture2D Fire3;
	
	private Texture2D Canadair0;
	private Texture2D Canadair1;
	private Texture2D Mit0;
	private Texture2D Mit1;
	private Texture2D Rock0;
	private Texture2D Rock1;
	private Texture2D Dock0;
	private Texture2D Dock1;
	private Texture2D Tuto0;
	private Texture2D Tuto1;
	
	/// <summary>
	/// The two placements of the tutorial button, swapped by RefreshTutoTexture.
	/// </summary>
	private Rect rectTuto0;
	private Rect rectTuto1;
			
	/// <summary>
	/// This offset is added to the y of every bottom control, but nothing in this class reassigns
	/// it from 0.
	/// </summary>
	private float rehausseControl= 0;
	
	void Awake () {
		Fire0 = (Texture2D)Resources.Load("img/fire4");
		Fire1 = (Texture2D)Resources.Load("img/fire3");	
		Fire2 = (Texture2D)Resources.Load("img/fire2");	
		Fire3 = (Texture2D)Resources.Load("img/fire1");	
		
		Canadair0 = (Texture2D)Resources.Load("img/canadair0");
		Canadair1 = (Texture2D)Resources.Load("img/canadair1");
		Mit0 = (Texture2D)Resources.Load("img/mit1");
		Mit1 = (Texture2D)Resources.Load("img/mit2");
		Rock0 = (Texture2D)Resources.Load("img/rock1");
		Rock1 = (Texture2D)Resources.Load("img/rock2");
		Dock0 = (Texture2D)Resources.Load("img/dock1");
		Dock1 = (Texture2D)Resources.Load("img/dock2");
		Tuto0 = (Texture2D)Resources.Load("img/tuto1");
		Tuto1 = (Texture2D)Resources.Load("img/tuto2");
		float padSizeX = 208;
		float padSizeY = 160;
		float controlCanadairSize = 260;
		float fireWidth = 150;
		float fireHeight = 70;
		float cameraSizeX = 80;
		float cameraSizeY = 48;
		float baseMargin = 8;
		float topMargin = 8;
		float padMargin = 16;
		float smallMargin = 20;
		float cornerMargin = 32;
		float controlMargin = 40;
		float resetStringWidth = 18;		
		float stringGyroHeight = 150;
		float widthRatio = Config.WidthRatio;
		float heightRatio = Config.HeightRatio;
		// Reference sizes are scaled to the current screen. padSizeY and cameraSizeY use the width
		// ratio, so the square buttons and the pads keep their proportions; for example, at
		// WidthRatio 1.5, padSizeX becomes 306.
		padSizeX = 204 * widthRatio;
		padSizeY = 160 * widthRatio;
		controlCanadairSize = 260 * heightRatio;
		fireWidth = 150 * widthRatio;
		fireHeight = 70 * heightRatio;
		cameraSizeX = 80 * widthRatio;
		cameraSizeY = 60 * widthRatio;
		baseMargin = 8 * widthRatio;
		topMargin = 8 * heightRatio;
		padMargin = 16 * heightRatio;
		smallMargin = 20 * heightRatio;
		cornerMargin = 32 * widthRatio;
		controlMargin = 40 * widthRatio;
		resetStringWidth = 18 * widthRatio;		
		stringGyroHeight = 150 * heightRatio;							
		// Si je suis sur une tablette
		if (Config.Tablette) {
			// On tablets the ratio comes from screen DPI, and Mathf.Min keeps the screen-scaled
			// size unless the DPI-based one is smaller; for example, at 164 DPI the ratio is 1.6,
			// so padSizeX is capped at 240.
			widthRatio = 1.6f * Config.screenDPI / 164;
			heightRatio = 1.6f * Config.screenDPI / 164;
			padSizeX = Mathf.Min(padSizeX, 150 * widthRatio); 
			padSizeY = Mathf.Min(padSizeY, 130 * widthRatio); 
			controlCanadairSize = Mathf.Min(controlCanadairSize, 211 * heightRatio); 
			fireWidth = Mathf.Min(fireWidth, 130 * widthRatio);
			fireHeight = Mathf.Min(fireHeight, 61 * heightRatio);
			cameraSizeX = Mathf.Min(cameraSizeX, 71 * widthRatio);
			cameraSizeY = Mathf.Min(cameraSizeY, 50 * widthRatio);
			baseMargin = Mathf.Min(baseMargin, 8 * widthRatio);
			padMargin = Mathf.Min(padMargin, 16 * heightRatio);
			smallMargin = Mathf.Min(smallMargin, 20 * heightRatio);
			cornerMargin = Mathf.Min(cornerMargin, 32 * widthRatio);
			controlMargin = Mathf.Min(controlMargin, 40 * widthRatio);
			resetStringWidth = Mathf.Min(resetStringWidth, 14 * widthRatio);		
			stringGyroHeight = Mathf.Min(stringGyroHeight, 116 * heightRatio);										
		}
		// The same DPI cap is applied with a divisor of 306: at 306 DPI the ratio is 1.6 and
		// padSizeX is capped at 300.8. If both tablet flags are set, both caps apply in turn.
		if (Config.MiniTablette) {
			widthRatio = 1.6f * Config.screenDPI / 306;
			heightRatio = 1.6f * Config.screenDPI / 306;
			padSizeX = Mathf.Min(padSizeX, 188 * widthRatio); 
			padSizeY = Mathf.Min(padSizeY, 153 * widthRatio); 
			controlCanadairSize = Mathf.Min(controlCanadairSize, 249 * heightRatio); 
			fireWidth = Mathf.Min(fireWidth, 150 * widthRatio);
			fireHeight = Mathf.Min(fireHeight, 70 * heightRatio);
			cameraSizeX = Mathf.Min(cameraSizeX, 80 * widthRatio);
			cameraSizeY = Mathf.Min(cameraSizeY, 60 * widthRatio);
			baseMargin = Mathf.Min(baseMargin, 8 * widthRatio);
			topMargin = Mathf.Min(topMargin, 8 * heightRatio);
			padMargin = Mathf.Min(padMargin, 16 * heightRatio);
			smallMargin = Mathf.Min(smallMargin, 20 * heightRatio);
			cornerMargin = Mathf.Min(cornerMargin, 32 * widthRatio);
			controlMargin = Mathf.Min(controlMargin, 40 * widthRatio);
			resetStringWidth = Mathf.Min(resetStringWidth, 18 * widthRatio);		
			stringGyroHeight = Mathf.Min(stringGyroHeight, 150 * heightRatio);															
		}	
		
		// Mini sizes replace earlier values outright rather than capping them. Multiplying by 1.0
		// leaves the local ratios unchanged, so they are the DPI-based ones if a tablet branch
		// ran, otherwise the screen ratios.
		if (Config.Mini) {
			widthRatio *= 1.0F;
			heightRatio *= 1.0F;
			padSizeX = 214 * widthRatio; 
			padSizeY = 176 * widthRatio; 
			controlCanadairSize = 286 * heightRatio; 
			fireWidth = 165 * widthRatio;
			fireHeight = 77 * heightRatio;
			cameraSizeX = 80 * widthRatio;
			cameraSizeY = 58 * widthRatio;
			baseMargin = 8 * widthRatio;
			padMargin = 15 * heightRatio;
			smallMargin = 18 * heightRatio;
			cornerMargin = 20 * widthRatio;
			controlMargin = 38 * widthRatio;
			resetStringWidth = 18 * widthRatio;		
			stringGyroHeight = 150 * heightRatio;										
		}
		
		// Each object is looked up twice because the graphic and the input behaviour are separate
		// components on it.
		guiLeftPad = (GUITexture)GameObject.Find("LeftPad").GetComponent(typeof(GUITexture));
		padLeftPad = (GuiPad)GameObject.Find("LeftPad").GetComponent(typeof(GuiPad));
		
		guiCenterPad = (GUITexture)GameObject.Find("CenterPad").GetComponent(typeof(GUITexture));
		padCenterPad = (GuiPad)GameObject.Find("CenterPad").GetComponent(typeof(GuiPad));
		
		guiRightPad = (GUITexture)GameObject.Find("RightPad").GetComponent(typeof(GUITexture));
		padRightPad = (GuiPad)GameObject.Find("RightPad").GetComponent(typeof(GuiPad));
		
		// The right pad is made translucent grey, and the left pad copies that same colour.
		guiRightPad.color = new Color (0.5f, 0.5f, 0.5f, 0.3137255f);
		guiLeftPad.color = guiRightPad.color;
		
		buttonCamera = (GuiButton)GameObject.Find("CameraButton").GetComponent(typeof(GuiButton));
		guiCamera = (GUITexture)GameObject.Find("CameraButton").GetComponent(typeof(GUITexture));
		
		buttonPause = (GuiButton)GameObject.Find("PauseButton").GetComponent(typeof(GuiButton));
		guiPause = (GUITexture)GameObject.Find("PauseButton").GetComponent(typeof(GUITexture));
		
		buttonFire = (GuiButton)GameObject.Find("FireButton").GetComponent(typeof(GuiButton));
		guiFire = (GUITexture)GameObject.Find("FireButton").GetComponent(typeof(GUITexture));
		
		buttonCanadair = (GuiButton)GameObject.Find("CanadairButton").GetComponent(typeof(GuiButton));
		guiCanadair = (GUITexture)GameObject.Find("CanadairButton").GetComponent(typeof(GUITexture));
		
		guiJaugeWater = (GUITexture)GameObject.Find("JaugeWaterButton").GetComponent(typeof(GUITexture));
		guiFillJauge = (GUITexture)GameObject.Find("FillButton").GetComponent(typeof(GUITexture));
		
		float positionX;		
		
		// In pad mode 2 the left pad becomes a second square pad using the right pad's texture.
		// Otherwise it is a tall strip padSizeY wide and controlCanadairSize high. Left-handed
		// play moves it to the right edge.
		if (Config.Pad == 2) {
			guiLeftPad.texture = guiRightPad.texture; 
			positionX = cornerMargin;
			if (Config.leftHand) positionX = Screen.width - padSizeX - cornerMargin ;
			guiLeftPad.pixelInset = new Rect(positionX, cornerMargin + rehausseControl, padSizeX, padSizeX);
		} else {
			positionX = baseMargin;
			if (Config.leftHand) positionX = Screen.width - baseMargin - padSizeY;
			guiLeftPad.pixelInset = new Rect(positionX, padMargin + rehausseControl, padSizeY, controlCanadairSize);			
		}
		
		// The right pad sits in the opposite corner, mirrored to the left edge for left-handed
		// play.
		positionX = (Screen.width) - padSizeX - cornerMargin;
		if (Config.leftHand) positionX = cornerMargin;
		guiRightPad.pixelInset = new Rect(positionX, cornerMargin + rehausseControl, padSizeX, padSizeX);
		
		// positionX becomes the centre pad's left edge and positionY its right edge, leaving a gap
		// beside each side pad. For example, with a right-handed layout, screen width 1024, left
		// pad at x 8, width 204 and smallMargin 20, positionX is 232. In pad mode 0, positionY
		// becomes 1024 - 232 = 792.
		float positionY;
		if (Config.leftHand) {
			if (Config.Pad == 2) {
				positionY = guiLeftPad.pixelInset.x - baseMargin;
			} else {
				positionY = guiLeftPad.pixelInset.x - smallMargin;
			}
			if (Config.Pad == 0) {
				positionX = Screen.width - positionY;
			} else {
				positionX = guiRightPad.pixelInset.width + baseMargin + guiRightPad.pixelInset.x;
			}
		} else {
			if (Config.Pad == 2) {
				positionX = guiLeftPad.pixelInset.width + baseMargin + guiLeftPad.pixelInset.x;
			} else {
				positionX = guiLeftPad.pixelInset.width + smallMargin + guiLeftPad.pixelInset.x;
			}
			if (Config.Pad == 0) {
				positionY = Screen.width - positionX;
			} else {
				positionY = guiRightPad.pixelInset.x - baseMargin;
			}
		}
		
		// The centre pad starts at 30% of screen height and is half the screen tall; its width is
		// the gap computed above.
		guiCenterPad.pixelInset = new Rect(positionX, Screen.height * 30 / 100f, positionY - positionX, Screen.height / 2f);
		
		// In mission type 0 the canadair button shows the tutorial texture. The fire button sits
		// above the square right pad's height when a pad is used, or in the corner in pad mode 0.
		if (Config.currentMISSION.TypeSB == 0) {
			guiCanadair.texture = Tuto0;
			if (Config.Pad != 0) {
				positionX = (Screen.width) - fireWidth - smallMargin;
				if (Config.leftHand) positionX = smallMargin;
				guiFire.pixelInset = new Rect(positionX, padSizeX + (cornerMargin + smallMargin + rehausseControl), fireWidth, fireHeight);
			} else {
				positionX = (Screen.width) - fireWidth - cornerMargin;
				if (Config.leftHand) positionX = cornerMargin;
				guiFire.pixelInset = new Rect(positionX, cornerMargin + rehausseControl, fireWidth, fireHeight);
			}
			
			positionX = smallMargin;
			if (Config.leftHand) positionX = Screen.width - cameraSizeY - padMargin;
			// rectTuto0 is two button-plus-margin steps below the top edge, one step under the
			// pause button's row.
			rectTuto0 = new Rect(positionX, Screen.height - cameraSizeY - padMargin - cameraSizeY - padMargin, cameraSizeY, cameraSizeY);
			
			// rectTuto1 is an 80%-sized button in the top-right corner, inset by baseMargin.
			float sizeGoodImage = cameraSizeY * 0.8f;
			rectTuto1 = new Rect(Screen.width - sizeGoodImage - baseMargin, Screen.height - sizeGoodImage - baseMargin, sizeGoodImage, sizeGoodImage);
			guiCanadair.pixelInset = rectTuto0;
			
		} else if (Config.currentMISSION.TypeSB == 1) {
			// In pad mode 0 the canadair button drops by padSizeX and moves inward by smallMargin
			// (through offsetOnY, used on x). The gauge's extra -padMargin shift is dropped in
			// that mode.
			float offsetOnX = 0;
			float offsetOnY = 0;
			float offsetOnYJauge = -padMargin;
			if (Config.Pad == 0) {
				offsetOnX = -padSizeX;
				offsetOnY = -smallMargin;
				offsetOnYJauge = 0;
			}
			positionX = (Screen.width) - cameraSizeX - controlMargin - baseMargin + offsetOnY;
			if (Config.leftHand) positionX = controlMargin + baseMargin - offsetOnY;
			guiCanadair.pixelInset = new Rect(positionX, padSizeX + (cornerMargin + smallMargin + rehausseControl) + offsetOnX, cameraSizeX, cameraSizeX);
			

			// The gauge column sits just inside the right edge, or mirrored for left-handed play
			// minus its own width. It is placed 6 * HeightRatio lower than the fill bar, which
			// begins with zero height.
			positionX = (Screen.width) - controlMargin + baseMargin + offsetOnY;
			if (Config.leftHand) positionX = controlMargin - baseMargin - offsetOnY - resetStringWidth;
			guiJaugeWater.pixelInset = new Rect(positionX, padSizeX + (cornerMargin + smallMargin - topMargin + rehausseControl) - 6 * Config.HeightRatio + offsetOnX + offsetOnYJauge, resetStringWidth, stringGyroHeight);
			
			positionX = (Screen.width) - controlMargin + baseMargin + offsetOnY;
			if (Config.leftHand) positionX = controlMargin - baseMargin - offsetOnY - resetStringWidth;
			guiFillJauge.pixelInset = new Rect(positionX, padSizeX + (cornerMargin + smallMargin - topMargin + rehausseControl) + offsetOnX + offsetOnYJauge, resetStringWidth, 0);
			
			
		}
		// Mission types 3, 4 and 5 place the canadair button using cornerMargin instead of
		// controlMargin and show no gauge.
		if (Config.currentMISSION.TypeSB == 3 || Config.currentMISSION.TypeSB == 4 || Config.currentMISSION.TypeSB == 5) {
			float offsetOnX = 0;
			float offsetOnY = 0;
			if (Config.Pad == 0) {
				offsetOnX = -padSizeX;
				offsetOnY = -smallMargin;
			}
			positionX = (Screen.width) - cameraSizeX - cornerMargin + offsetOnY;
			if (Config.leftHand) positionX = cornerMargin - offsetOnY;
			guiCanadair.pixelInset = new Rect(positionX, padSizeX + (cornerMargin + smallMargin + rehausseControl) + offsetOnX, cameraSizeX, cameraSizeX);
		}				

		// Camera and pause are square buttons of size cameraSizeY at the top corners; neither is
		// mirrored for left-handed play.
		guiCamera.pixelInset = new Rect(Screen.width - cameraSizeY - smallMargin, Screen.height - cameraSizeY - padMargin, cameraSizeY, cameraSizeY);

		guiPause.pixelInset = new Rect(smallMargin, Screen.height - cameraSizeY - padMargin, cameraSizeY, cameraSizeY);
				
		// Pads, camera and pause are started in every mission type. The fire button is started
		// only in type 0. The canadair button is started in types 0, 1, 3, 4 and 5, while type 2
		// hides it and leaves it unstarted.
		padLeftPad.StartMe();
		padRightPad.StartMe();
		padCenterPad.StartMe();
		buttonCamera.StartMe();
		if (Config.currentMISSION.TypeSB == 0) {
			guiCanadair.enabled = true;
			guiJaugeWater.enabled = false;
			guiFillJauge.enabled = false;			
				
			buttonFire.StartMe();
			buttonCanadair.StartMe();
		}
		if (Config.currentMISSION.TypeSB == 1) {
			guiFire.enabled = false;
			buttonCanadair.StartMe();
		}		
		if (Config.currentMISSION.TypeSB == 3) {
			guiFire.enabled = false;
			guiJaugeWater.enabled = false;
			guiFillJauge.enabled = false;			
			buttonCanadair.StartMe();
		}	
		if (Config.currentMISSION.TypeSB == 5) {
			guiFire.enabled = false;
			guiJaugeWater.enabled = false;
			guiFillJauge.enabled = false;			
			buttonCanadair.StartMe();
		}					
		// Type 4 starts with the Dock1 texture, the one RefreshDockerTexture uses when the magnet
		// is off.
		if (Config.currentMISSION.TypeSB == 4) {
			guiCanadair.texture = Dock1; 
			guiFire.enabled = false;
			guiJaugeWater.enabled = false;
			guiFillJauge.enabled = false;			
			buttonCanadair.StartMe();
		}
		if (Config.currentMISSION.TypeSB == 2) {
			guiCanadair.enabled = false;
			guiJaugeWater.enabled = false;
			guiFillJauge.enabled = false;			
			guiFire.enabled = false;
		}
		buttonPause.StartMe();
	}
	/// <summary>
	/// In type 0 the two flags choose one of four fire textures: neither gives Fire0, gun only
	/// Fire1, rocket only Fire2, and both Fire3. Type 3 reflects only the gun on the canadair
	/// button, type 5 only the rocket, and other types change nothing.
	/// </summary>
	public void RefreshFireTexture(bool fireRocket, bool fireGun) {
		if (Config.currentMISSION.TypeSB == 0) {
			if (!fireRocket) {
				if (!fireGun) {
					guiFire.texture = Fire0;
					return;
				} else {
					guiFire.texture = Fire1; 
					return;
				}
			} else {
				if (!fireGun) {
					guiFire.texture = Fire2;
					return;
				} else {
					guiFire.texture = Fire3; 
					return;
				}			
			}			
		}
		if (Config.currentMISSION.TypeSB == 3) {
			if (!fireGun) {
				guiCanadair.texture = Mit0; 
			} else {
				guiCanadair.texture = Mit1; 
			}
		}
		if (Config.currentMISSION.TypeSB == 5) {
			if (!fireRocket) {
				guiCanadair.texture = Rock0; 
			} else {
				guiCanadair.texture = Rock1; 
			}
		}
	}
	
	/// <summary>
	/// Canadair0 is shown only when the tank is idle (neither filling nor emptying) and holds
	/// water; for example, idle with currentFill 0 still shows Canadair1.
	/// </summary>
	public void RefreshCanadairTexture(bool filling, bool vidanging, float currentFill) {
		if (!vidanging && !filling && currentFill > 0 ) {
			guiCanadair.texture = Canadair0; 
		} else {
			guiCanadair.texture = Canadair1; 
		}
	}
	
	/// <summary>
	/// Dock0 marks the magnet as active, Dock1 as inactive.
	/// </summary>
	public void RefreshDockerTexture(bool isMagnet) {
		if (isMagnet) {
			guiCanadair.texture = Dock0;
		} else {
			guiCanadair.texture = Dock1;
		}
	}
	
	/// <summary>
	/// Swaps both the texture and the placement of the tutorial button between the two rects,
	/// restarting the button after each move.
	/// </summary>
	public void RefreshTutoTexture(bool isTuto) {
		if (isTuto) {
			guiCanadair.texture = Tuto1;
			guiCanadair.pixelInset = rectTuto1;
			buttonCanadair.StartMe();
		} else {
			guiCanadair.texture = Tuto0;
			guiCanadair.pixelInset = rectTuto0;
			buttonCanadair.StartMe();
		}
	}
	
}
