/*
 * Keeps a static list of named lap times for a category, and the player's best lap per category in
 * PlayerPrefs under "FastestLap" plus the category number. SetFakeTimes rebuilds the list with
 * fixed entries, AddPlayerFastestTime merges the stored best into it and sorts it ascending, and
 * IsInTop compares the stored best with the entry at a given rank. The list is shared by every
 * caller, and a call to SetFakeTimes or IsInTop discards a previously merged player entry.
 * ConvertFloatToTiming formats seconds as minutes, seconds and tenths.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pairs a display name with a lap time in seconds.
/// </summary>
public class LapTime {
	public float laptime;
	public string name;
	public LapTime(string n, float t) {
		laptime = t;
		name = n;
	}
}

public static class LeaderboardTimes {

	public static int whaterever;

	/// <summary>
	/// The fixed entries are added in ascending time, and AddPlayerFastestTime re-sorts after
	/// merging, so index 0 holds the fastest time.
	/// </summary>
	public static List <LapTime> leaderboard = new List<LapTime>();

	public static void SetFakeTimes(int category) {
		// On the first run, while the "FirstClear" flag is not 1, every PlayerPrefs key is
		// deleted, including all stored best laps, and the flag is then set so this happens only
		// once.
		if (PlayerPrefs.GetInt ("FirstClear") != 1) {
			PlayerPrefs.DeleteAll ();
			PlayerPrefs.SetInt ("FirstClear", 1);
		}
		// A new list is built on every call, so entries from earlier calls, including a player
		// row, are gone; any category other than 200 or 300 leaves it empty.
		leaderboard = new List<LapTime> ();
        if (category == 300)
        {
            leaderboard.Clear();
            // Category 300 gets 35 entries, from 18.913 to 21.322 seconds.
            leaderboard.Add(new LapTime("S. Faber", 18.913f));
            leaderboard.Add(new LapTime("Y. Liu", 18.915f));
            leaderboard.Add(new LapTime("L. Paley", 18.921f));
            leaderboard.Add(new LapTime("H. Subramanium", 18.962f));
            leaderboard.Add(new LapTime("S. Slovinsky", 18.999f));
            leaderboard.Add(new LapTime("K. Park", 19.002f));
            leaderboard.Add(new LapTime("T. de Villiers", 19.003f));
            leaderboard.Add(new LapTime("O. Parkin", 19.036f));
            leaderboard.Add(new LapTime("K. Hertz", 19.095f));
            leaderboard.Add(new LapTime("S. Akhthar", 19.157f));
            leaderboard.Add(new LapTime("T. Lamarca", 19.202f));
            leaderboard.Add(new LapTime("R. Renard", 19.241f));
            leaderboard.Add(new LapTime("R. Balfour", 19.283f));
            leaderboard.Add(new LapTime("K. Schock", 19.291f));
            leaderboard.Add(new LapTime("S. Soltero", 19.317f));
            leaderboard.Add(new LapTime("A. Herrell", 19.337f));
            leaderboard.Add(new LapTime("G. Pendelton", 19.341f));
            leaderboard.Add(new LapTime("S. Notter", 19.367f));
            leaderboard.Add(new LapTime("T. Salgado", 19.413f));
            leaderboard.Add(new LapTime("R. Chang", 19.444f));
            leaderboard.Add(new LapTime("N. Singh", 19.495f));
            leaderboard.Add(new LapTime("S. Chappell", 19.535f));
            leaderboard.Add(new LapTime("C. Taylor", 19.602f));
            leaderboard.Add(new LapTime("C. Rutherford", 19.670f));
            leaderboard.Add(new LapTime("O. John", 19.757f));
            leaderboard.Add(new LapTime("M. Singh", 19.876f));
            leaderboard.Add(new LapTime("S. Roshan", 19.909f));
            leaderboard.Add(new LapTime("N. Trott", 19.967f));
            leaderboard.Add(new LapTime("R. Pye", 20.022f));
            leaderboard.Add(new LapTime("H. Shelley", 20.065f));
            leaderboard.Add(new LapTime("S. Kvyatt", 20.401f));
            leaderboard.Add(new LapTime("S. Wickens", 20.955f));
            leaderboard.Add(new LapTime("N. Wong", 20.967f));
            leaderboard.Add(new LapTime("E. Mohammad", 21.113f));
            leaderboard.Add(new LapTime("F. Gronholm", 21.322f));
        }
        else if(category == 200)
        {
            leaderboard.Clear();
            // Category 200 gets 30 entries, from 24.813 to 26.862 seconds.
            leaderboard.Add(new LapTime("S. Rayford", 24.813f));
            leaderboard.Add(new LapTime("S. Chappell", 24.835f));
            leaderboard.Add(new LapTime("W. Tilbrook", 24.841f));
            leaderboard.Add(new LapTime("C. Taylor", 24.902f));
            leaderboard.Add(new LapTime("C. Rutherford", 24.970f));
            leaderboard.Add(new LapTime("F. Morales", 24.975f));
            leaderboard.Add(new LapTime("O. John", 24.987f));
            leaderboard.Add(new LapTime("P. Thackeray", 25.038f));
            leaderboard.Add(new LapTime("M. Singh", 25.176f));
            leaderboard.Add(new LapTime("S. Roshan", 25.209f));
            leaderboard.Add(new LapTime("S. Saleh", 25.355f));
            leaderboard.Add(new LapTime("N. Trott", 25.367f));
            leaderboard.Add(new LapTime("I. Mohammad", 25.413f));
            leaderboard.Add(new LapTime("R. Pye", 25.422f));
            leaderboard.Add(new LapTime("H. Shelley", 25.465f));
            leaderboard.Add(new LapTime("B. Ahmed", 25.501f));
            leaderboard.Add(new LapTime("A. Naslund", 25.512f));
            leaderboard.Add(new LapTime("T. Salgado", 25.613f));
            leaderboard.Add(new LapTime("R. Chang", 25.644f));
            leaderboard.Add(new LapTime("N. Singh", 25.695f));
            leaderboard.Add(new LapTime("H. Shelley", 25.765f));
            leaderboard.Add(new LapTime("P. Jane", 25.801f));
            leaderboard.Add(new LapTime("D. Wurz", 25.812f));
            leaderboard.Add(new LapTime("R. Koch", 25.815f));
            leaderboard.Add(new LapTime("R. Shyamalan", 25.844f));
            leaderboard.Add(new LapTime("N. Ekstrom", 25.895f));
            leaderboard.Add(new LapTime("D. Carrick", 26.212f));
            leaderboard.Add(new LapTime("H. Joshi", 26.361f));
            leaderboard.Add(new LapTime("R. Sidhu", 26.843f));
            leaderboard.Add(new LapTime("S. Ricardo", 26.862f));

        }
	}

	/// <summary>
	/// rank is 1-based and must lie within the list for the category (1 to 35 for 300, 1 to 30 for
	/// 200). Returns true when the player's best is at most that entry's time, so a tie counts as
	/// in; e.g. rank 15 in category 200 compares with 25.465, and a best of 25.400 gives true.
	/// </summary>
	public static bool IsInTop(int rank, int category) {
		SetFakeTimes (category);
		if(leaderboard[rank-1].laptime < GetPlayerFastestTime(category)) return false;
		return true;
	}

	/// <summary>
	/// Appends the stored best as a ":: PLAYER ONE ::" row and re-sorts by time; SetFakeTimes must
	/// come first, since repeated calls otherwise add more player rows. List.Sort is not stable, so
	/// among equal times the player row's place is not fixed.
	/// </summary>
	public static void AddPlayerFastestTime(int category) {
		leaderboard.Add (new LapTime (":: PLAYER ONE ::", GetPlayerFastestTime(category)));
		leaderboard.Sort(delegate(LapTime s1, LapTime s2) {
			return s1.laptime.CompareTo(s2.laptime);
		});
	}

	public static float GetPlayerFastestTime(int category) {
		// A missing key is first filled with 639.999, so the key exists from then on, and later
		// calls and SetPlayerFastestTime treat that value as the stored best.
		if (!PlayerPrefs.HasKey ("FastestLap" + category)) {
			PlayerPrefs.SetFloat ("FastestLap" + category, 639.999f);
		}
		return PlayerPrefs.GetFloat ("FastestLap" + category);
	}

	/// <summary>
	/// Saves time when no best is stored, or when it is equal to or faster than the stored one,
	/// returning true in both cases and false otherwise; e.g. stored 25.5 and time 25.3 saves and
	/// returns true.
	/// </summary>
	public static bool SetPlayerFastestTime(int category, float time) {
		if (PlayerPrefs.HasKey ("FastestLap" + category)) {

			if(PlayerPrefs.GetFloat("FastestLap" + category) >= time) {
				PlayerPrefs.SetFloat("FastestLap" + category, time);
				return true;
			}
			else return false;
		}
		else {
			PlayerPrefs.SetFloat("FastestLap" + category, time);
			return true;
		}
	}

	public static string ConvertFloatToTiming(float time) {
		// Example: 83.47 gives minutes 1, seconds floor(23.47) = 23 and tenths 4, so "1:23.4";
		// tenths are truncated, not rounded.
		int minutes = Mathf.FloorToInt (time / 60.0f);
		int seconds = Mathf.FloorToInt (time - (minutes * 60));
		float tenths = (((int)((time-(int)time) * 10))%10);
		return string.Format("{0:0}:{1:00}.{2:0}",minutes,seconds,tenths);
	}

}
