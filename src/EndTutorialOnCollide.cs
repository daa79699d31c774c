/*
 * When the assigned player collider enters this trigger, it records the tutorial as done in
 * Settings and ends the session through the RaceControl on that collider's parent, which must
 * carry one.
 */
using UnityEngine;

public class EndTutorialOnCollide : MonoBehaviour {

	public GameObject playerCollider;

	void OnTriggerEnter(Collider other) {
		if (other.gameObject == playerCollider) {
			Settings.hasDoneTutorial = true;
			playerCollider.transform.parent.GetComponent<RaceControl>().EndSession();
		}
	}
}
