/*
 * Reveals the assigned skip button the first time the player's collider enters this trigger;
 * nothing here hides it again.
 */
using UnityEngine;

public class AllowSkipOnCollide : MonoBehaviour {
	
	public GameObject playerCollider;
	public GameObject skipButton;
	
	void OnTriggerEnter(Collider other) {
		if (other.gameObject == playerCollider) {
			skipButton.SetActive(true);
		}
	}
}
