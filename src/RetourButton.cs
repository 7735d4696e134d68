/*
 * Draws a back button in the bottom-right corner while showButton is set. Pressing it hides the
 * button and calls retourBT on the Menu found on the Camera object.
 */
using UnityEngine;

public class RetourButton : MonoBehaviour
{
	private GUISkin guiskin;
	private float padX_10;
	public bool showButton;

	private Menu myMenu;

	private void Start ()
	{
		showButton = false;
		guiskin = (GUISkin)Resources.Load ("MainGui");
		padX_10 = 10f * Config.WidthRatio;
		myMenu = (Menu)GameObject.Find ("Camera").GetComponent (typeof(Menu));
	}

	private void OnGUI ()
	{
		if (!showButton)
			return;
		
		// Presses are disabled while a Chartboost impression is visible.
		GUI.enabled = !ChartboostSDK.Chartboost.isImpressionVisible ();
		GUI.skin = guiskin;
		GUI.depth = 1;

		// At ratios of 1 the button is 81.25 by 58.75 pixels.
		float width = 812.5f / 10f * Config.WidthRatio;
		float height = 587.5f / 10f * Config.HeightRealRatio;

		Rect rect = new Rect (Screen.width - padX_10 - width, Screen.height - 0f * Config.HeightRealRatio - height, width, height);
		if (GUI.Button (rect, string.Empty, "RetourBT")) {
			showButton = false;
			myMenu.retourBT ();
		}
	
	}
}
