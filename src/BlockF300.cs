using UnityEngine;

public class BlockF300 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Hides this object when the player's best 200-class lap is within the top 15.
		if (LeaderboardTimes.IsInTop (15, 200)) {
			gameObject.SetActive (false);
		}
	}
}
