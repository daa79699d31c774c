/*
 * Circles otherShip in the horizontal plane at radius amount, at speed radians per second,
 * starting on its -z side and keeping this object's own height.
 */
using UnityEngine;

public class RotateAroundSpaceship : MonoBehaviour {

	void Start () 
	{
	
	}
	
	void Update () 
	{
		time += Time.deltaTime;
		
		transform.position = new Vector3(otherShip.position.x + Mathf.Sin(time * speed) * amount,
			transform.position.y,
			otherShip.position.z - Mathf.Cos(time * speed) * amount);
	}
	
	public Transform otherShip;
	float time;
	public float amount = 5000.0f;
	public float speed = 1.0f;
}
