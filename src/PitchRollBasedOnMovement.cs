/*
 * Banks this object by its parent's negated Movement.currentRoll, so a roll of 1 becomes -90
 * degrees about z. The current x and y angles are kept.
 */
using UnityEngine;

public class PitchRollBasedOnMovement : MonoBehaviour {

	float currentRoll;
	public GameObject parentPlane;
	void Start () 
	{
		currentRoll = 0f;
	}
	
	
	void Update () 
	{
		currentRoll = -parentPlane.GetComponent<Movement>().currentRoll;
		
		Quaternion oldRot = transform.rotation;
		
		transform.rotation = Quaternion.Euler(oldRot.eulerAngles.x, oldRot.eulerAngles.y, currentRoll*90f);
	}
}
