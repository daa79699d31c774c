/*
 * Each frame moves and turns this object by the fraction speed*deltaTime of the remaining gap to
 * the target's position and rotation, so it slows as it closes in.
 */
using UnityEngine;

public class CameraPan : MonoBehaviour {

	void Update () 
	{
		transform.position = Vector3.Lerp(transform.position, target.position, speed*Time.deltaTime);
		transform.rotation = Quaternion.Lerp(transform.rotation, target.rotation, speed*Time.deltaTime);
	}
	
	public Transform target;
	public float speed;
}
