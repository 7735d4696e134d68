using UnityEngine;

public static class Utils {

	public static void Log(string msg) {
		Debug.Log(msg);
	}

	/// <summary>
	/// A whole number from 0 to n-1.
	/// </summary>
	public static int nbRandom(int n) {
		return Random.Range(0, n);
	}

	/// <summary>
	/// Shows or hides every renderer of the object and of its children.
	/// </summary>
	public static void rendererEnable(GameObject go, bool on) {
		foreach (Renderer r in go.GetComponentsInChildren<Renderer>()) {
			r.enabled = on;
		}
	}

	/// <summary>
	/// The text in colour over copies of it in outColor moved by thickness around it; lowFps draws
	/// the text alone.
	/// </summary>
	public static void drawOutline(string style, string text, Rect rect, Color color, Color outColor, int thickness, bool lowFps) {
		GUIStyle myStyle = GUI.skin.GetStyle(style);
		Color keep = myStyle.normal.textColor;
		if (!lowFps) {
			myStyle.normal.textColor = outColor;
			GUI.Label(new Rect(rect.x - thickness, rect.y - thickness, rect.width, rect.height), text, myStyle);
			GUI.Label(new Rect(rect.x + thickness, rect.y - thickness, rect.width, rect.height), text, myStyle);
			GUI.Label(new Rect(rect.x - thickness, rect.y + thickness, rect.width, rect.height), text, myStyle);
			GUI.Label(new Rect(rect.x + thickness, rect.y + thickness, rect.width, rect.height), text, myStyle);
		}
		myStyle.normal.textColor = color;
		GUI.Label(rect, text, myStyle);
		myStyle.normal.textColor = keep;
	}
}
