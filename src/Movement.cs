/*
 * Each physics step, the craft flies forward by currentSpeed and yaws by roll. Holding the left
 * mouse button rolls toward the side of the screen the pointer is on and eases speed toward speed.
 * Releasing it recentres the roll and eases toward topSpeed. When not controllable, the craft
 * keeps easing to topSpeed while RaceControl is in session. Otherwise it pitches toward -40
 * degrees and slows to a quarter of speed.
 */
using UnityEngine;

public class Movement : MonoBehaviour {
	
	public Camera cam;
	public AudioSource sprintSound;
	public float currentRoll;
	float roll;
	
	public float currentSpeed;
	public bool controllable;
	public float turning;
	public bool hasEngineSound;
	public AudioSource engineSound;

	void Awake ()
	{
		if(sprintSound)
			sprintSound.loop = true;
		currentRoll = 0f;
		
		// Category 200 or 300 overrides speed, and any other category keeps the inspector values.
		// topSpeed is then double speed, so category 200 gives 1.4 and 2.8.
		if(Settings.categorySelection == 200)
		{
			speed = 1.4f;
			rollSpeed = 4f;
		}
		else if(Settings.categorySelection == 300)
		{
			speed = 2f;
			rollSpeed = 4f;
		}
		topSpeed = speed*2;

		controllable = false;
	}
	
	void FixedUpdate () 
	{
		Vector3 mousePosition = Input.mousePosition;
		
		if(Input.GetMouseButton(0))
		{
			// The pointer offset from the centre is divided by the width and then by 2, giving
			// 0.25 at the right edge and -0.25 at the left. Only its sign is used below.
			turning = (mousePosition.x - Screen.width/2) / Screen.width / 2f;
		} else {
			turning = 0f;
		}

		if (controllable)
		{
			if (turning != 0f)
			{
				currentSpeed = Mathf.Lerp(currentSpeed, speed, Time.deltaTime*rollSpeed*0.2f);
				if (turning > 0)
					roll = Mathf.Lerp(roll, 1f, Time.deltaTime*rollSpeed);
				else
					roll = Mathf.Lerp(roll, -1f, Time.deltaTime*rollSpeed);
			}
			else 
			{
				roll = Mathf.Lerp(roll, 0f, Time.deltaTime*centreSpring);
				currentSpeed = Mathf.Lerp(currentSpeed, topSpeed, Time.deltaTime*rollSpeed*0.1f);
			}
		} else {
			if (!GetComponent<RaceControl>().inSession)
			{
				// Each step pitches by a hundredth of the angle left to -40 degrees and loosens
				// the camera's SmootherFollow damping.
				transform.Rotate(Vector3.right * Mathf.DeltaAngle(transform.eulerAngles.x, -40.0f) * 0.01f);
				cam.GetComponent<SmootherFollow>().heightDamping = 0.01f;
				cam.GetComponent<SmootherFollow>().rotationDamping = 0.01f;
				roll = 0f;
				currentSpeed = Mathf.Lerp(currentSpeed, speed / 4f, Time.deltaTime * rollSpeed * 0.2f);
			}
			else
			{
				currentSpeed = Mathf.Lerp(currentSpeed, topSpeed, Time.deltaTime*rollSpeed*0.2f);
			}
		}
		
		if (hasEngineSound)
			GetComponent<AudioSource>().pitch = 0.9f + currentSpeed/7f;
		
		MovementManage(roll, v);
	}
	
	void MovementManage (float h, float v)
	{
		currentRoll = h;
		
		// Roll is applied as degrees per step and speed as units per step, neither scaled by frame
		// time.
		transform.Rotate(Vector3.up * h);
		transform.Translate(Vector3.forward * currentSpeed);

	}	
	
	public float speed = 2.0f;
	public float rollSpeed = 4f;
	public float centreSpring = 1.3f;
	float v = 1;
	public float topSpeed = 4f;
			
	public float sprintMultiplier = 2.0f;
	public float sprintShieldUsage = 0.03f;
}
