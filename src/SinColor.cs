/*
 * Pulses the renderer's material colour around a base blue with a sine wave advancing at Speed
 * radians per second.
 */
using UnityEngine;

public class SinColor : MonoBehaviour
{


	public float Speed = 3;
	private Renderer thisRenderer;

	private Color tmpColor;

	private float mytime;

	void Start ()
	{
		thisRenderer = renderer;
		mytime = 0;
		tmpColor = new Color(0.23529412f, 0.5294118f, 0.7372549f);
	}
	
	
	void Update ()
	{
		mytime += Time.deltaTime * Speed;

		if(mytime >= Mathf.PI * 2)
			mytime = 0;

		// Each channel swings 30 of 255 either side of its base, so red ranges from 30 to 90.
		tmpColor.r = (60+Mathf.Sin(mytime)*30)/255;
		tmpColor.g = (135+Mathf.Sin(mytime)*30)/255;
		tmpColor.b = (188+Mathf.Sin(mytime)*30)/255;

		thisRenderer.material.color = tmpColor;
	}
}
