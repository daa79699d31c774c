using UnityEngine;
using Xunit;

/// <summary>The rules of LeaderboardTimes, through the stand-in's PlayerPrefs.</summary>
public class LeaderboardTimesTests
{
	/// <summary>
	/// This class does not derive from Play, so it wipes the prefs itself before each test.
	/// </summary>
	public LeaderboardTimesTests() { PlayerPrefs.DeleteAll(); }

	[Fact]
	public void The_first_run_wipe_happens_once()
	{
		PlayerPrefs.SetFloat("FastestLap200", 20);
		LeaderboardTimes.SetFakeTimes(200);
		Assert.False(PlayerPrefs.HasKey("FastestLap200"));
		PlayerPrefs.SetFloat("FastestLap200", 20);
		LeaderboardTimes.SetFakeTimes(200);
		// The second call finds the first run already handled and leaves the stored best alone.
		Assert.Equal(20f, PlayerPrefs.GetFloat("FastestLap200"));
	}

	[Fact]
	public void Best_times_are_seeded_kept_when_faster_or_equal_and_ranked_with_ties_in()
	{
		Assert.Equal(639.999f, LeaderboardTimes.GetPlayerFastestTime(300));
		Assert.False(LeaderboardTimes.SetPlayerFastestTime(300, 640));
		// A time equal to the stored best counts as kept and returns true, while 640 is slower and
		// is refused.
		Assert.True(LeaderboardTimes.SetPlayerFastestTime(300, 639.999f));
		Assert.True(LeaderboardTimes.SetPlayerFastestTime(300, 25.465f));
		Assert.Equal(25.465f, PlayerPrefs.GetFloat("FastestLap300"));

		LeaderboardTimes.SetFakeTimes(200);
		PlayerPrefs.SetFloat("FastestLap200", 25.465f);
		// 25.465 ties the 15th time and counts as in the top 15, while 25.466 falls out.
		Assert.True(LeaderboardTimes.IsInTop(15, 200));
		PlayerPrefs.SetFloat("FastestLap200", 25.466f);
		Assert.False(LeaderboardTimes.IsInTop(15, 200));
	}

	[Fact]
	public void The_player_is_placed_in_order()
	{
		LeaderboardTimes.SetFakeTimes(200);
		PlayerPrefs.SetFloat("FastestLap200", 24.9f);
		LeaderboardTimes.AddPlayerFastestTime(200);
		Assert.Equal(31, LeaderboardTimes.leaderboard.Count);
		Assert.Equal(":: PLAYER ONE ::", LeaderboardTimes.leaderboard[3].name);
		Assert.True(LeaderboardTimes.leaderboard[2].laptime < 24.9f && LeaderboardTimes.leaderboard[4].laptime > 24.9f);
	}

	[Fact]
	public void Timing_truncates_to_tenths()
	{
		// Rounding would give 1:15.4 and 0:10.0, so these values show the tenths are truncated.
		Assert.Equal("1:15.3", LeaderboardTimes.ConvertFloatToTiming(75.39f));
		Assert.Equal("0:09.9", LeaderboardTimes.ConvertFloatToTiming(9.99f));
	}
}
