/*
 * Each physics step eases the camera toward the player's position plus relative, the offset that
 * CameraAngleTrigger changes, and then turns it to look at the player's height. A perspective
 * camera with snapCamera set aims at a point level with the player but just ahead of its own x and
 * z. Without snapCamera it aims at the player itself. A nonzero lookForwardMagnitude then pushes
 * the camera ahead along the player's velocity.
 */
using UnityEngine;

public class CameraLerpFollow : MonoBehaviour {

	public Transform player;
	public Camera cam;
	public Vector3 relativeDefault;
	
	public float lerp = 2.0f;
	public float rotationLerp = 0.5f;
	public Vector3 relative = Vector3.zero;
	public bool snapCamera = true;
	
	public float lookForwardMagnitude;
	
	float offsetMagnitude = 0.1f;
	float offset;
	
	void Awake()
	{
		// Keeps the offset set in the inspector before any trigger overwrites relative.
		relativeDefault = relative;
	}
	
	void FixedUpdate ()
	{
		// The camera covers lerp*deltaTime of the remaining gap per step; with lerp 2 and a 0.02 s
		// step, that is 4% per step.
		cam.transform.position = Vector3.Lerp(cam.transform.position, player.position + relative, lerp*Time.deltaTime);
		
		if (cam.isOrthoGraphic)
		{
			offset = offsetMagnitude;
			cam.transform.LookAt( new Vector3(cam.transform.position.x, player.position.y,
				cam.transform.position.z - offset));
		} else {
			
			offset = offsetMagnitude;
			if (snapCamera)
			{
				Quaternion lookRotation = Quaternion.LookRotation( new Vector3(cam.transform.position.x, player.position.y,
					cam.transform.position.z + offset) - cam.transform.position);
				cam.transform.rotation = Quaternion.Slerp( cam.transform.rotation, lookRotation, Time.deltaTime * rotationLerp );
			} else {
				Quaternion lookRotation = Quaternion.LookRotation( new Vector3(player.position.x, player.position.y,
					player.position.z + offset) - cam.transform.position);
				cam.transform.rotation = Quaternion.Slerp( cam.transform.rotation, lookRotation, Time.deltaTime * rotationLerp );
			}
		}
		
		if (lookForwardMagnitude != 0f)
		{
			// The player needs a Rigidbody, because its velocity sets how far ahead the camera
			// moves.
			cam.transform.position += player.rigidbody.velocity*lookForwardMagnitude;
			cam.transform.LookAt( 
				Vector3.Lerp(cam.transform.position + cam.transform.forward,
				player.position + player.rigidbody.velocity*lookForwardMagnitude, 0.2f*Time.deltaTime)
			);
		}
	}
}
