/*
 * Animates a clock face: Start sets the hour, minute and second hands from the system time, then
 * Update moves the second and minute hands on by one tick each time a second has built up.
 */
using UnityEngine;
using System;

public class Clock : MonoBehaviour {


	private Transform tHour;
	private Transform tMinute;
	private Transform tSecond;
	private AudioSource thisAudio;

	private float hour;
	private int minute;
	private int second;
	
	private float secondTime;

	
	
	void Start () {

		thisAudio  = audio;

		tHour = transform.Find("Hour");
		tMinute = transform.Find("Minute_Hand");
		tSecond = transform.Find("Second_Hand");
		
		secondTime = 0;


		hour = DateTime.Now.Hour;
		minute = DateTime.Now.Minute;
		second = DateTime.Now.Second;

		if(hour >= 12)
			hour -= 12;

		// minute*100/6000 equals minute/60, so at 3:30 hour becomes 3.5 and the hand turns -105
		// degrees.
		hour += (minute * 100f/6000f);

		tHour.Rotate(0, 0, -hour*30);
		tMinute.Rotate(0, 0, -minute*6);
		tSecond.Rotate(0, 0, second*6);
		
	}

	
	void Update () {

		

		secondTime += Time.deltaTime;

		if(secondTime >= 1) {
			if(Config.Step == 1)
				thisAudio.Play();
			secondTime = 0;
			tSecond.Rotate(0,0,6);
			tMinute.Rotate(0,0,-0.1f);
			
		}
		
	}
}
