/*
 * Shows the game's credits as text rows that scroll upward from near the bottom of the screen,
 * fading in at the bottom edge and fading out near the top. Start builds the rows once, Update
 * advances a shared scroll offset, and OnGUI turns that offset into each row's position and alpha.
 * The offset rises steadily on its own. While the player drags inside the middle half of the
 * screen with a finger or the mouse, it follows the drag instead. Re-enabling the component resets
 * the offset, so the list starts again from the first row.
 */
using UnityEngine;
using System.Collections.Generic;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

public class CreditText : MonoBehaviour
{
	
	/// <summary>
	/// Rows in display order: row i enters at the bottom once the offset reaches i times the title
	/// size. Each row holds its text and the name of the skin style used to draw it.
	/// </summary>
	private List<OneLabel> AllLabel;

	/// <summary>
	/// Scroll offset in pixels, shared by Update and OnGUI. It grows with time or drag and is never
	/// clamped, so once it passes the last row's position plus the visible band, nothing is drawn.
	/// A downward drag can make it negative, which hides every row until it rises again.
	/// </summary>
	private float off;
	private GUISkin guiskin;

	/// <summary>
	/// Font size for headings, also used as the vertical spacing between all rows and as each
	/// label's height.
	/// </summary>
	private int sizeTitre;
	private int sizeText;

	/// <summary>
	/// Bottom margin: a row at offset y is drawn 1.1 times this above the bottom edge, and rows are
	/// dropped once y passes the screen height minus twice this.
	/// </summary>
	private float padBottomY;
	/// <summary>
	/// Height of the band, in the same units as the offset, over which a row fades in at the bottom
	/// and out at the top.
	/// </summary>
	private float fadeHeight;
	
	/// <summary>
	/// Finger being dragged on Android; -1 means no finger is tracked.
	/// </summary>
	private int lastFingerId = -1;
	/// <summary>
	/// Screen y of the pointer on the previous frame of a drag, so only the change since then is
	/// added to the offset.
	/// </summary>
	private float lastInputY;
	
	/// <summary>
	/// True while a drag is in progress; it stops the automatic scroll so the rows follow the
	/// pointer.
	/// </summary>
	private bool takeScroll;

	private void OnEnable ()
	{
		// Restarting from zero each time the component is enabled replays the credits from the
		// first row.
		off = 0;
	}

	// Use this for initialization
	private void Start ()
	{
		// Loads the skin whose CreditTitre and CreditText styles are resized and used for drawing
		// in OnGUI.
		guiskin = (GUISkin)Resources.Load ("MainGui");

		takeScroll = false;
		lastInputY = 0F;

		// Margins and the fade band scale with the height ratio, and font sizes scale with the
		// width ratio. With both ratios at 1, this gives 80, 30, 27 and 20 pixels.
		padBottomY = 80f * Config.HeightRealRatio;
		fadeHeight = 30f * Config.HeightRealRatio;

		sizeTitre = Mathf.RoundToInt (27f * Config.WidthRatio);
		sizeText = Mathf.RoundToInt (20f * Config.WidthRatio);

		AllLabel = new List<OneLabel> ();

		// Each row pairs its text with a style name: CreditTitre for headings and CreditText for
		// entries. Rows with empty text and tag draw nothing but still take one line of spacing,
		// and groups of them separate the sections.
		OneLabel currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "Helidroid 3  -  part 1";
		currentOnelabel.Tag = "CreditTitre";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "Rotor Games © 2014";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = string.Empty;
		currentOnelabel.Tag = string.Empty;
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = string.Empty;
		currentOnelabel.Tag = string.Empty;
		AllLabel.Add (currentOnelabel);
		
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "Contact";
		currentOnelabel.Tag = "CreditTitre";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "contact@rotorgames.example";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = string.Empty;
		currentOnelabel.Tag = string.Empty;
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = string.Empty;
		currentOnelabel.Tag = string.Empty;
		AllLabel.Add (currentOnelabel);

		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "2D Graphics";
		currentOnelabel.Tag = "CreditTitre";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "Pixelworks Studio (www.pixelworks.example)";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = string.Empty;
		currentOnelabel.Tag = string.Empty;
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = string.Empty;
		currentOnelabel.Tag = string.Empty;
		AllLabel.Add (currentOnelabel);

		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "Music";
		currentOnelabel.Tag = "CreditTitre";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "Paul Renard - Menu";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "Paul Renard - In-Game Heli1";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "Paul Renard - In-Game Heli2";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "Julien Moreau - Helidroid First Theme";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "Julien Moreau - Kill Me For Pleasure";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = string.Empty;
		currentOnelabel.Tag = string.Empty;
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = string.Empty;
		currentOnelabel.Tag = string.Empty;
		AllLabel.Add (currentOnelabel);
		
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "3D Models";
		currentOnelabel.Tag = "CreditTitre";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "Copters : Sam Carter";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "Map : Mapmaker42";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = string.Empty;
		currentOnelabel.Tag = string.Empty;
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "Starcraft2 : StarCraft® ©1998 Blizzard Entertainment, Inc.";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "All rights reserved. StarCraft and Blizzard Entertainment are trademarks";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "or registered trademarks of Blizzard Entertainment,";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "Inc. in the U.S. and/or other countries.";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = string.Empty;
		currentOnelabel.Tag = string.Empty;
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "iPad / iPhone : Apple, iPhone and iPad are trademarks of Apple Inc.,";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "registered in the U.S. and other countries.";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = string.Empty;
		currentOnelabel.Tag = string.Empty;
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "Friends : Sitcom created by David Crane and Marta Kauffman,";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = string.Empty;
		currentOnelabel.Tag = string.Empty;
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "Hasbro Taboo XXL : Parker";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = string.Empty;
		currentOnelabel.Tag = string.Empty;
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "Nana : Manga by Ai Yazawa";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = string.Empty;
		currentOnelabel.Tag = string.Empty;
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "Paycheck : 2003 sci-fi thriller film directed by John Woo";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = string.Empty;
		currentOnelabel.Tag = string.Empty;
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "La memoire dans la peau : 2002 film, by Doug Liman";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = string.Empty;
		currentOnelabel.Tag = string.Empty;
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "La delicatesse : Book, by David Foenkinos";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = string.Empty;
		currentOnelabel.Tag = string.Empty;
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = string.Empty;
		currentOnelabel.Tag = string.Empty;
		AllLabel.Add (currentOnelabel);
		
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "Beta Tester";
		currentOnelabel.Tag = "CreditTitre";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "Tester-One (Note2 and S4)";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "Karim Nadir (Xperia S)";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "JD (Note2 and S3)";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "Thomas Girard (S3 Mini)";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "Player_42 (Xperia Z1)";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "Antoine Leroy (Galaxy Trend S7560)";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "Blockbuilder 12 (Alcatel one touch 995)";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "Louis Bernard (HTC one) ";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "Jean-Marc Fontaine (Xiaomi Hongmi mtk6589t)";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "Max Keller (Wiko Cink Five) ";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "Tester77 (S2, Galaxy Tab 2, Archos Titanium and Nexus 7)";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "DroidFan21 (Xperia M)";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "Olivier Faure (Acer CloudMobile)";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "Eric Lambert (Nexus 7 and Oppo Find 5)";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = string.Empty;
		currentOnelabel.Tag = string.Empty;
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = string.Empty;
		currentOnelabel.Tag = string.Empty;
		AllLabel.Add (currentOnelabel);
	
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "2D Textures";
		currentOnelabel.Tag = "CreditTitre";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "Pixelworks Studio";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "Daniel Roux";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "Claire Dupont - OpenSim Creations";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "Stargazer - OpenSim Creations";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "Ghostline - OpenSim Creations";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "Tex88 (Robin) - Cream marble";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "http://textures.example";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "SkyBox : Skyworks";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = string.Empty;
		currentOnelabel.Tag = string.Empty;
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = string.Empty;
		currentOnelabel.Tag = string.Empty;
		AllLabel.Add (currentOnelabel);

		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "Sound Effect";
		currentOnelabel.Tag = "CreditTitre";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "Ray Holden - Coke can sounds";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "SoundSmith - Concrete blocks moving";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "Fieldrec - Small water fall in the woods";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "Ticktock - Clock";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "SoundBible.com - Swooshing sound";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = string.Empty;
		currentOnelabel.Tag = string.Empty;
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = string.Empty;
		currentOnelabel.Tag = string.Empty;
		AllLabel.Add (currentOnelabel);

		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "Font";
		currentOnelabel.Tag = "CreditTitre";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "Igor Petrov - ObelixPro";
		currentOnelabel.Tag = "CreditText";
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = string.Empty;
		currentOnelabel.Tag = string.Empty;
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = string.Empty;
		currentOnelabel.Tag = string.Empty;
		AllLabel.Add (currentOnelabel);
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = string.Empty;
		currentOnelabel.Tag = string.Empty;
		AllLabel.Add (currentOnelabel);

		// The closing heading is the last row, so nothing follows it once it passes the top cut.
		currentOnelabel = new OneLabel ();
		currentOnelabel.Text = "Thank you for playing";
		currentOnelabel.Tag = "CreditTitre";
		AllLabel.Add (currentOnelabel);
		
		
	}
	
	/// <summary>
	/// Accepts a pointer only in the middle half of the screen width, from one quarter to three
	/// quarters, with both edges excluded; y is ignored. For a width of 800, x must lie strictly
	/// between 200 and 600.
	/// </summary>
	bool testHit (Vector2 pos)
	{
		if (pos.x > Screen.width / 2f - Screen.width / 2f / 2f && pos.x < Screen.width / 2f + Screen.width / 2f / 2f) {
			return true;
		}
		
	
		return false;
	}

	public void OnGUI ()
	{
		// Font sizes are set on the skin's styles every GUI pass, before any row is drawn, so both
		// heading and entry rows use the scaled sizes.
		GUI.skin = guiskin;
		GUI.skin.GetStyle ("CreditTitre").fontSize = sizeTitre;
		GUI.skin.GetStyle ("CreditText").fontSize = sizeText;

		for (int i = 0; i < AllLabel.Count; i++) {
			OneLabel cl = AllLabel [i];
			// Height of row i above the drawing baseline. Example: with sizeTitre 27 and off 100,
			// row 0 sits at 100 and row 3 at 19. Row 4 sits at -8, so it has not entered yet and
			// is skipped.
			float y = -i * sizeTitre + off;
			
			if (y < 0)
				continue;
			
			// Fade in near the bottom: with fadeHeight 30, a row at y 19 is drawn with alpha of
			// about 0.63.
			if (y < fadeHeight) {
				GUI.color = new Color (1, 1, 1, y / fadeHeight);
			} else if (y > Screen.height - 2 * padBottomY) {
				continue;
			} else if (y > Screen.height - 2 * padBottomY - fadeHeight) {
				GUI.color = new Color (1, 1, 1, (Screen.height - 2 * padBottomY - y) / fadeHeight);
			} else {
				GUI.color = new Color (1, 1, 1, 1);
			}
			
			// Empty rows skip drawing but keep their slot. GUI y runs downward, so subtracting y
			// moves the label up as the offset grows. At y 0 with padBottomY 80, the row's top
			// sits 88 pixels above the bottom edge.
			if (!cl.Text.Equals (string.Empty))
				GUI.Label (new Rect (0, Screen.height - padBottomY * 1.1f - y, Screen.width, sizeTitre), cl.Text, cl.Tag);
			
			// Alpha is reset after each row, so the next row and any GUI drawn later start fully
			// opaque.
			GUI.color = new Color (1, 1, 1, 1);
		}

	}
	
	// Update is called once per frame
	private void Update ()
	{
		// Touch drives the drag on Android and the mouse drives it elsewhere; both add the
		// pointer's vertical movement to the offset. Screen y grows upward, so dragging up raises
		// the offset and pushes the rows up.
		if (Application.platform == RuntimePlatform.Android) {
			// Handle touch input
			for (int i = 0; i < Input.touchCount; ++i) {
				Touch touch = Input.GetTouch (i);
				// A touch that begins in the middle half becomes the tracked finger, replacing any
				// earlier one; touches starting elsewhere are ignored.
				if (touch.phase == TouchPhase.Began && testHit (touch.position)) {
					lastFingerId = touch.fingerId;
					lastInputY = touch.position.y;
					takeScroll = true;
				} else if (lastFingerId == touch.fingerId) { // move the current one
					// A stationary touch adds zero but keeps the drag alive. Any other phase, such
					// as ended or canceled, releases the finger and lets automatic scrolling
					// resume.
					if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary) {
						off += touch.position.y - lastInputY;
						lastInputY = touch.position.y;
					} else {
						lastFingerId = -1;
						lastInputY = 0F;
						takeScroll = false;
					}
				}
			}
		} else {
			// A press starts the drag only in the middle half, but a release anywhere ends it. On
			// the press frame the added change is zero, because lastInputY was just set.
			if (Input.GetMouseButtonDown (0) && testHit (Input.mousePosition)) {
				lastInputY = Input.mousePosition.y;
				takeScroll = true;
			} else if (Input.GetMouseButtonUp (0)) {
				lastInputY = 0F;
				takeScroll = false;
			}
		
			if (takeScroll) {
				off += Input.mousePosition.y - lastInputY;
				lastInputY = Input.mousePosition.y;
			}
		}
		// Automatic scroll of 34 pixels per second at a height ratio of 1, about 0.57 pixels per
		// frame at 60 frames per second. It runs only when no drag is active.
		if (!takeScroll)
			off += Time.deltaTime * 34f * Config.HeightRealRatio;
	}
}
