/*
 * Checks the rules the jobs rest on by touching gates directly through Touch, one frame inside a
 * gate and then one far clear, and by driving the pause, the leaderboard scroll and the class-300
 * lock.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on: gate order, the lap minimum, pause, scroll limits, the lock.</summary>
public class RuleTests : Play
{
	/// <summary>
	/// Gates are numbered from 1 and stored from index 0.
	/// </summary>
	static Vector3 Gate(int n) { return Scenes.gates[n - 1]; }

	[Fact]
	public void Gates_count_only_in_order_and_once()
	{
		Run("scene race_sydney");
		Touch(Gate(1));
		Touch(Gate(3));
		// Gate 3 touched out of order is ignored.
		Assert.Equal("GATE 1/4", Text("Plane/Gate"));
		Touch(Gate(2));
		Touch(Gate(2));
		// Touching gate 2 twice counts it once.
		Assert.Equal("GATE 2/4", Text("Plane/Gate"));
		Assert.Equal("3/4", Text("Pylon3/Count"));
	}

	[Fact]
	public void A_lap_of_ten_seconds_or_less_is_not_timed_and_pylon_hits_count_toward_it()
	{
		Run("scene race_sydney");
		foreach (int n in new[] { 1, 2, 3, 4, 1 }) Touch(Gate(n));
		Assert.NotNull(Find("Retry"));
		Assert.Equal("GO", Text("Plane/GO"));
		// Gates touched on successive frames make a lap of 10 s or less: it ends the race but is
		// not timed, and the seeded best stays.
		Assert.Equal(639.999f, PlayerPrefs.GetFloat("FastestLap200"));

		Run("scene race_sydney");
		Touch(Gate(1));
		// Three pylon hits add 9 s, and with the one-second wait the lap passes 10 s and is timed.
		for (int hit = 0; hit < 3; hit++) Touch(Gate(1) + Vector3.right * 37);
		Run("wait 1");
		foreach (int n in new[] { 2, 3, 4, 1 }) Touch(Gate(n));
		Assert.StartsWith("NEW PB\n0:10.", Text("Plane/GO"));
	}

	[Fact]
	public void Pause_pressed_twice_in_a_frame_pauses_once()
	{
		Run("scene race_sydney", "wait 1");
		Input.Set(Camera.main.WorldToScreenPoint(At("Pause").position), true, true);
		Engine.Frame();
		Engine.Frame();
		Assert.Equal(0f, Time.timeScale);
		Assert.NotNull(Find("Resume"));
		Assert.Null(Find("Pause"));
	}

	[Fact]
	public void Leaderboard_scrolls_only_within_its_limits()
	{
		Run("scene Leaderboards", "hold Down 2", "wait 1");
		Assert.True(At("Board").position.y <= -5);
		Run("hold Up 10", "wait 1");
		// The lower limit works out as -12 - 31 × 1.8 = -67.8.
		Assert.InRange(At("Board").position.y, -12 - 31 * 1.8f, -60);
	}

	[Fact]
	public void The_lock_takes_the_click_on_class_300_while_it_stands()
	{
		Run("scene Category", "click Option300");
		// Without a stored best the lock stands, so the click leaves class 200 selected.
		Assert.Equal(200, Settings.categorySelection);
		Assert.True(Find("Option200").GetComponent<OnClickChangeVar>().isSelected);
	}
}
