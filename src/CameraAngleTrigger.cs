/*
 * While the Player-tagged collider is inside this trigger, the camera eases toward this trigger's
 * settings every frame. An orthographic camera eases its size. Otherwise the CameraLerpFollow
 * offset eases toward relativePosition, and the field of view moves toward perspective when that
 * is nonzero. Leaving the trigger stops the easing but keeps whatever values were reached.
 */
using UnityEngine;

public class CameraAngleTrigger : MonoBehaviour {

	
	void OnTriggerEnter (Collider other)
	{
		if (other.CompareTag("Player"))
		{
			isTriggered = true;
			newPosition = relativePosition;
		}
	}
	
	
	void Update () 
	{
		if (isTriggered) 
		{
			if (cam.isOrthoGraphic)
			{
				// The target size is a linear function of relativePosition.y.
				cam.orthographicSize = Mathf.Lerp(cam.orthographicSize, -0.9f * relativePosition.y - 72f, changeSpeed*Time.deltaTime);
			} else {
				newPosition = relativePosition;
							
				c.relative = Vector3.Lerp(c.relative, newPosition, changeSpeed*Time.deltaTime);
				
				// A perspective of zero means the field of view is left as it is.
				if (perspective != 0)
				{
					newPerspective = perspective;
					cam.fieldOfView = Mathf.Lerp(cam.fieldOfView, newPerspective, changeSpeed);
				}
			}
		}
	}
	
	void OnTriggerExit (Collider other)
	{
		if (other.CompareTag("Player"))
		{
			isTriggered = false;
		}
	}
	
	public float perspective;
	public Vector3 relativePosition = new Vector3(0.0f, 100.0f, 0.0f);
	public CameraLerpFollow c;
	public Camera cam;
	
	public float changeSpeed = 20.0f;
	Vector3 newPosition;
	Vector3 oldPosition;
	
	bool isTriggered;
	
	float newPerspective;
}
