using UnityEngine;

public class DontShowUntilControllable : MonoBehaviour {
	
	public Transform controllablePlayer;

	// Use this for initialization
	void Start () {
		// Kept invisible until the player's Movement becomes controllable.
		renderer.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (!renderer.enabled && controllablePlayer.GetComponent<Movement>().controllable) {
			renderer.enabled = true;
		}	
	}
}
