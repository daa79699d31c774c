/*
 * Reports a pylon hit to the RaceControl on the player collider's parent whenever that collider
 * enters this trigger.
 */
using UnityEngine;

public class PylonWingCollision : MonoBehaviour {

	public GameObject playerCollider;

	void OnTriggerEnter(Collider other) {
		if(other.gameObject == playerCollider)
		{
			playerCollider.transform.parent.GetComponent<RaceControl>().PylonHit();
		}
	}
}
