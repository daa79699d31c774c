/*
 * Builds the on-screen leaderboard from LeaderboardTimes by cloning a template row once per entry,
 * stacked upward with the fastest at the top. It marks the player's row and the top row with their
 * own materials, keeps the scroll limits of the two MoveObjectOnButton buttons in step with the
 * number of rows, and shifts the whole board so the player's row sits near cam1. Reset can be
 * called again with another category, since it first removes its earlier rows.
 */
using UnityEngine;

public class PopulateLeaderboard : MonoBehaviour {

	public GameObject leaderboardEntry;
	public Material playerMaterial;
	public Material topMaterial;
	public Vector3 playerNamePosition;
	public Transform cam1;
	public Transform btnDown;
	public Transform btnUp;

	void Awake () {
		Reset (Settings.categorySelection);
	}

	public void Reset(int category) {
		// Removes rows built by an earlier Reset, and gives back the scroll range each one added.
		// The template itself is kept, since its name has no "Clone".
		foreach (Transform member in transform) {
			if(member.name.Contains("Clone")) {
				Destroy(member.gameObject);
				btnUp.GetComponent<MoveObjectOnButton>().upperLimit += 1.8f;
				btnDown.GetComponent<MoveObjectOnButton>().upperLimit += 1.8f;
			}
		}
		playerNamePosition = cam1.position;
		// The template is active only while clones are made, so they start active; it is hidden
		// again at the end.
		leaderboardEntry.SetActive (true);
		// SetFakeTimes must come first so the list is rebuilt and holds a single player row after
		// AddPlayerFastestTime.
		LeaderboardTimes.SetFakeTimes (category);
		LeaderboardTimes.AddPlayerFastestTime (category);
		// Row i shows entry Count-i-1 at 2*(i+1) above the template: with 31 entries, i = 30 shows
		// entry 0 as "#1" at +62, and i = 0 shows entry 30 as "#31" at +2.
		for (int i = LeaderboardTimes.leaderboard.Count-1; i >= 0; i--) {
			GameObject tempEntry = Instantiate(leaderboardEntry,leaderboardEntry.transform.position + (Vector3.up*2*(i+1)),leaderboardEntry.transform.rotation) as GameObject;
			tempEntry.transform.parent = transform;
			tempEntry.transform.FindChild ("Index").GetComponent<TextMesh>().text = "#" + (LeaderboardTimes.leaderboard.Count-i);
			tempEntry.transform.FindChild ("Pilot").GetComponent<TextMesh>().text = "" + LeaderboardTimes.leaderboard[LeaderboardTimes.leaderboard.Count-i-1].name;
			tempEntry.transform.FindChild ("Time").GetComponent<TextMesh>().text = string.Format("{0:0.000}",LeaderboardTimes.leaderboard[LeaderboardTimes.leaderboard.Count-i-1].laptime);
			if(i != LeaderboardTimes.leaderboard.Count-1) {
				// Split is the gap to the fastest entry, e.g. 25.000 against a best of 24.813
				// shows "+0.187"; the top row shows none.
				tempEntry.transform.FindChild ("Split").GetComponent<TextMesh>().text = string.Format("+{0:0.000}",LeaderboardTimes.leaderboard[LeaderboardTimes.leaderboard.Count-i-1].laptime - LeaderboardTimes.leaderboard[0].laptime);
			}
			else {
				tempEntry.transform.FindChild ("Split").GetComponent<TextMesh>().text = "";
			}
			// The player row is found by "PLAYER" in its name, which the name given by
			// AddPlayerFastestTime contains; its position is kept for the final shift.
			if(LeaderboardTimes.leaderboard[LeaderboardTimes.leaderboard.Count-i-1].name.Contains("PLAYER")) {
				tempEntry.transform.FindChild ("bg").renderer.material = playerMaterial;
				playerNamePosition = tempEntry.transform.position;
				Debug.Log ("FOUND PLAYER");
			}
			// Set after the player material, so a player in first place gets topMaterial.
			if(i == LeaderboardTimes.leaderboard.Count-1) {
				tempEntry.transform.FindChild ("bg").renderer.material = topMaterial;
			}
			// Each row lowers the bottom scroll limit of both buttons by 1.8, so the scroll band
			// grows with the board; removing a row gives the 1.8 back.
			btnUp.GetComponent<MoveObjectOnButton>().upperLimit -= 1.8f;
			btnDown.GetComponent<MoveObjectOnButton>().upperLimit -= 1.8f;
		}
		// For an unrotated board this places the player row 5 below cam1; with no player row
		// found, playerNamePosition still equals cam1.position and the board moves down 5.
		transform.Translate (Vector3.down * (playerNamePosition.y-cam1.position.y+5));
		leaderboardEntry.SetActive (false);
	}
}
