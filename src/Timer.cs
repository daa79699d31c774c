/*
 * Shows GET READY! until the parent's Movement becomes controllable. It then latches and shows the
 * parent RaceControl's lap time each frame, which stops advancing once the session ends.
 */
using UnityEngine;

public class Timer : MonoBehaviour {
	
	bool ready = false;
	
	void Awake () 
	{
		ready = false;
	}
	
	void Update () 
	{
		if (!ready)
		{
			if(transform.parent.GetComponent<Movement>().controllable)
				ready = true;
			else
				GetComponent<TextMesh>().text = "GET READY!";
		} else {
			GetComponent<TextMesh>().text = LeaderboardTimes.ConvertFloatToTiming(transform.parent.GetComponent<RaceControl>().curLapTime);
		}
	}
}
