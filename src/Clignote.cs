/*
 * Blinks the renderer's material while isWarning is true: after an initial white, it alternates
 * red for 1.1 s and white for 0.4 s. setWarning shows red at once and re-enables blinking without
 * resetting the timer.
 */
using UnityEngine;

public class Clignote : MonoBehaviour
{
	private Renderer thisRenderer;
	public bool isWarning = true;
	private float time;
	private bool trigger;

	private void Start()
	{
		this.thisRenderer = base.renderer;
		this.time = 0f;
		this.trigger = false;
		this.thisRenderer.material.color=Color.white;
	}

	private void Update()
	{
		if (!this.isWarning) return;
		this.time += Time.deltaTime;
		if (this.trigger)
		{
			if (this.time >= 0.4)
			{
				this.thisRenderer.material.color=Color.red;
				this.trigger = false;
				this.time = 0f;
			}
		}
		else if (this.time >= 1.1)
		{
			this.thisRenderer.material.color=Color.white;			
			this.trigger = true;
			this.time = 0f;
		}
	}

	public void setWarning()
	{
		this.thisRenderer.material.color=Color.red;
		this.isWarning = true;
	}
}
