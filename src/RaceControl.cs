/*
 * Tracks gate order and laps for a race, ending the session after maxLaps. SetGate accepts gates
 * only in order, and passing gate 1 while controllable finishes a lap. FinishLap records the time,
 * updates the best lap and flashes a new-best or slower message on the GO child. EndSession
 * removes control, shows the retry and exit buttons and starts a five-second timer. When that
 * timer runs out, Update loads Unlock, Leaderboards or race_sydney.
 */
using UnityEngine;

public class RaceControl : MonoBehaviour {
	
	public int currentGate;
	public float curLapTime;
	public int curLap;
	public float fastestLapTime;
	public float lastLapTime;
	private bool wasInTop;
	
	public Transform pylonGroup;
	public GameObject retryButton;
	public GameObject exitButton;
	public int maxLaps;
	public bool saveToFile = true;
	
	public AudioSource pylonHitSound;
	
	float sessionEndTimer = -1f;
	public bool inSession = true;

	void Start () {
		curLap = 0;
		// 99.99 serves as the starting best, so any counted lap under it replaces it.
		fastestLapTime = 99.99f;
		lastLapTime = 0f;
		curLapTime = 0f;
		currentGate = 0;
		maxLaps = Settings.currentMaxLaps;
		// Records whether the player was already in the top 15 for category 200 before this race,
		// so Unlock loads only when this race first brings them in.
		wasInTop = LeaderboardTimes.IsInTop(15, 200);
	}
	
	void Update () 
	{
		// sessionEndTimer stays at -1 until EndSession sets it to 5; it then counts down to the
		// scene load.
		if (sessionEndTimer >= 0f)
		{
			sessionEndTimer -= Time.deltaTime;
			if (sessionEndTimer <= 0f)
			{
				if (saveToFile)
				{
					// && short-circuits, so the best time is stored here only in category 200.
					// Unlock also needs a new best, no earlier top-15 place and a top-15 place
					// now.
					if ( (Settings.categorySelection == 200) &&
						 (LeaderboardTimes.SetPlayerFastestTime(Settings.categorySelection, fastestLapTime)) &&
						  !wasInTop &&
						 LeaderboardTimes.IsInTop(15, 200) )
						Application.LoadLevel("Unlock");
					else
						Application.LoadLevel("Leaderboards");
				}
				else
					Application.LoadLevel("race_sydney");
			}
		}

		if(GetComponent<Movement>().controllable)
		{
			// The lap clock runs only while controllable, so time before control and after the
			// session ends is not counted.
			curLapTime += Time.deltaTime;
		}
	}

	public void FinishLap () 
	{
		// compare lap time with leaderboards
		if (curLapTime > 10f)
		{
			if (saveToFile)
			{
				lastLapTime = curLapTime;
				if (fastestLapTime > lastLapTime)
				{
					fastestLapTime = lastLapTime;
					if (LeaderboardTimes.SetPlayerFastestTime(Settings.categorySelection, fastestLapTime))
					{
						transform.FindChild("GO").GetComponent<FlashText>().Flash(10f, 0.4f);
						transform.FindChild("GO").GetComponent<TextMesh>().text = "NEW PB\n" + LeaderboardTimes.ConvertFloatToTiming(fastestLapTime);
					}
					else
					{
						// Shows this race's best minus the stored best, to three decimals.
						float difference = fastestLapTime - LeaderboardTimes.GetPlayerFastestTime(Settings.categorySelection);
						transform.FindChild("GO").GetComponent<TextMesh>().color = Color.white;
						transform.FindChild("GO").GetComponent<FlashText>().Flash(10f, 0.4f);
						transform.FindChild("GO").GetComponent<TextMesh>().text = "Slower by " + string.Format("{0:0.000}", difference);
					}
				}
			}
		}
		
		// increase lap
		curLap++;
		
		// With maxLaps 1, the first call makes curLap 1 and the race continues; the second makes
		// it 2 and ends the session.
		if (curLap > maxLaps) EndSession();
		else curLapTime = 0f;
	}
	
	public void SetGate(int val)
	{
		// Accepts only the gate after currentGate, modulo the pylon count; with 4 pylons and
		// currentGate 3, gate 0 or 4 passes. Skipped or repeated gates are ignored.
		if(((val % pylonGroup.childCount) == ((currentGate + 1) % pylonGroup.childCount)))
		{
			if(val == 1 && GetComponent<Movement>().controllable)
				FinishLap();
			
			currentGate = val;
		}
	}
	
	public void PylonHit () 
	{
		transform.FindChild("PenaltyTime").GetComponent<FlashText>().Flash(1f, 1f);
		transform.FindChild("PenaltyTime").GetComponent<TextMesh>().text = "Pylon Hit! +3s";
		// Adds a 3-second penalty to the current lap.
		curLapTime += 3.0f;
		
		if(pylonHitSound)
			pylonHitSound.GetComponent<AudioSource>().Play();
	}
	
	public void EndSession()
	{
		GetComponent<Movement>().controllable = false;
		sessionEndTimer = 5f;
		
		retryButton.SetActive(true);
		exitButton.SetActive(true);
		
		inSession = false;
	}
}
