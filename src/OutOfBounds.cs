/*
 * Restarts the current scene when the assigned player leaves this trigger volume.
 */
using UnityEngine;

public class OutOfBounds : MonoBehaviour
{
    public GameObject player;

    void OnTriggerExit(Collider other)
    {
		// Exits while time is frozen, as Puse does on pause, are ignored and cause no reload.
		if (Time.timeScale != 0.0f) {
			Debug.Log ("EXIT COMPETITIONARREA:" + other.name);
			if (other.gameObject == player) {
				Application.LoadLevel (Application.loadedLevel);
				GetComponent<AudioSource>().Play();
			}
		}
    }
}
