using UnityEngine;

/// <summary>
/// Makes this object pulse by setting a uniform scale each frame, equal to the starting x scale
/// plus sin(time) times Scale.
/// </summary>
public class SinScale : MonoBehaviour
{

	public float Speed = 1;
	public float Scale = 1;

	private Transform thisTransform;

	private float mytime;

	private Vector3 newScale;

	private float initScale = 1.0f;

	void Start ()
	{
		thisTransform = transform;

		// Only the x scale is kept as the base, so an uneven starting scale becomes uniform.
		initScale = thisTransform.localScale.x;

		mytime = 0;

		newScale = new Vector3(0,0,0);
	}
	
	
	void Update ()
	{
		mytime += Time.deltaTime * Speed;
		
		if(mytime >= Mathf.PI * 2)
			mytime = 0;

		// With initScale 1 and Scale 1, the size ranges from 0 to 2.
		float currentScale = initScale + Mathf.Sin(mytime) * Scale;

		newScale.x = currentScale;
		newScale.y = currentScale;
		newScale.z = currentScale;


		thisTransform.localScale = newScale;
	}
}
