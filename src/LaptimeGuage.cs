using UnityEngine;

public class LaptimeGuage : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Before any lap is stored, the key is missing and GetFloat returns 0, which shows as
		// "0:00.0".
		GetComponent<TextMesh>().text = "PB " + LeaderboardTimes.ConvertFloatToTiming(PlayerPrefs.GetFloat("FastestLap" + Settings.categorySelection));
	}
}
