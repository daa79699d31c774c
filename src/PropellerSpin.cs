/*
 * Spins about local x each frame. With hasMovementAttached, the rate follows the grandparent's
 * currentSpeed: 2 gives 2/4*5400 = 2700 degrees per second.
 */
using UnityEngine;

public class PropellerSpin : MonoBehaviour {

	void Start () 
	{
		
	}
	
	
	void Update() 
	{
		if (hasMovementAttached)
		{
			rotationSpeed = transform.parent.parent.GetComponent<Movement>().currentSpeed / 4f * 5400f;
		}
		
		transform.Rotate(Vector3.right * Time.deltaTime * rotationSpeed);
	}
	
	public float rotationSpeed = 1000f;
	public bool hasMovementAttached = true;
}
