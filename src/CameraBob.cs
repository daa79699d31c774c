/*
 * Bobs the object vertically each physics step by adding a sine of its running time to its
 * position. The random start phase keeps several bobbing objects out of step.
 */
using UnityEngine;

public class CameraBob : MonoBehaviour {

	void Start () 
	{
		time = Random.value*20;
	}
	
	void FixedUpdate () 
	{
		time += Time.deltaTime;
		Vector3 newPos = transform.position;
		
		newPos = newPos + Vector3.up * Mathf.Sin(time*speed)*amount;
		transform.position = newPos;
	}
	
	float time;
	public float amount = 0.01f;
	public float speed = 0.1f;
}
