/*
 * Plays the game's jobs end to end by sending the host text commands (scene loads, waits, clicks,
 * key presses, steering and held buttons) and then checks what the scenes show: loaded level
 * names, TextMesh text, materials, transforms, Settings, PlayerPrefs, the time scale and the audio
 * pause. Each test starts from the state the Play constructor sets: empty prefs, quality 0, class
 * 200 and the tutorial not done. Best seeds a stored time where one is needed. The timing checks
 * rely on a test's clock being the sum of its waits, steers and holds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a job of shared/JOBS.md, played through the example's scenes.</summary>
public class JobTests : Play
{
	[Fact]
	public void Opening_music_fades_in_then_lives_on_into_the_menu()
	{
		Run("wait 1.5");
		// This is checked at 1.5 s, before the scene change that has happened by 3.1 s. Finding
		// Music again after Intro loads shows the same object outlived the load at full volume.
		Assert.InRange(Find("Music").GetComponent<AudioSource>().volume, 0.45f, 0.55f);
		Run("wait 1.6");
		Assert.Equal("Intro", Application.loadedLevelName);
		Assert.Equal(1f, Find("Music").GetComponent<AudioSource>().volume);
	}

	[Fact]
	public void Menu_buttons_load_scenes_highlight_and_clear_a_pause()
	{
		Run("scene Intro");
		// Puts the pointer over the button with false as the second argument and runs a single
		// frame, so only the highlight is expected and no scene changes.
		Input.Set(Camera.main.WorldToScreenPoint(At("Leaderboards").position), false);
		Engine.Frame();
		Assert.Equal("Highlight", Material("Leaderboards"));
		Run("click Category");
		Assert.Equal("Category", Application.loadedLevelName);
		// Leaving from the pause menu must undo the pause, because time scale 1 and unpaused audio
		// are checked once Intro is loaded.
		Run("scene race_sydney", "key escape", "click Leave");
		Assert.Equal("Intro", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(AudioListener.pause);
		// With the tutorial marked done, Race goes straight to race_sydney and not to Tutorial.
		Settings.hasDoneTutorial = true;
		Run("click Race");
		Assert.Equal("race_sydney", Application.loadedLevelName);
		Run("scene Unlock", "click Continue");
		Assert.Equal("Category", Application.loadedLevelName);
		Assert.Equal(300, Settings.categorySelection);
	}

	[Fact]
	public void Escape_goes_back_or_quits()
	{
		Run("scene Category", "key escape");
		Assert.Equal("Intro", Application.loadedLevelName);
		Run("key escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void Choosing_a_class_selects_it_and_turns_the_camera_and_is_shown_again()
	{
		// A class-200 best of 20 s is well inside the top 15 (LeaderboardTimesTests ranks 25.465
		// as still in), so class 300 is unlocked and the lock does not take the click.
		Best(20);
		Run("scene Category", "click Option300", "wait 1");
		Assert.Equal(300, Settings.categorySelection);
		// One second after the click the chosen option has grown past 0.6 in height and the other
		// has shrunk below 0.4.
		Assert.True(At("Option300").localScale.y > 0.6f && At("Option200").localScale.y < 0.4f);
		Transform cam = Camera.main.transform;
		Assert.True(cam.position.z > 1 && cam.forward.z > 0.05f);
		Run("scene Category");
		Assert.True(Find("Option300").GetComponent<OnClickChangeVar>().isSelected);
		// On a fresh load the stored choice is already at its full 0.7, with no wait.
		Assert.Equal(0.7f, At("Option300").localScale.y);
	}

	[Fact]
	public void A_first_top_15_lap_opens_Unlock_and_removes_the_lock()
	{
		Run("scene Category");
		// With no stored best beyond the seeded 639.999, the class-300 lock stands.
		Assert.NotNull(Find("Lock300"));
		Run(Lap);
		// The five seconds cover the end-of-lap screen before the scene change.
		Run("wait 5");
		Assert.Equal("Unlock", Application.loadedLevelName);
		Run("scene Category");
		Assert.Null(Find("Lock300"));
	}

	[Fact]
	public void Graphics_button_cycles_quality_remembers_it_and_Low_has_no_smoke()
	{
		Run("scene Intro", "click Graphics");
		// Quality starts at 0 (Low) from the Play constructor, so one click gives Med, level 2.
		Assert.Equal("Med", Text("Graphics"));
		Assert.Equal(2, QualitySettings.GetQualityLevel());
		Run("scene Intro");
		Assert.Equal("Med", Text("Graphics"));
		// From Med, two more clicks come back round to Low, level 0.
		Run("click Graphics", "click Graphics");
		Assert.Equal("Low", Text("Graphics"));
		Assert.Equal(0, QualitySettings.GetQualityLevel());
		Run("scene race_sydney", "wait 2");
		// Two seconds into the race at Low quality, no smoke puff has been cloned.
		Assert.Null(Find("SmokePuff(Clone)"));
	}

	[Fact]
	public void Tutorial_shows_skip_and_ends_into_the_race()
	{
		Run("scene Tutorial", "wait 3");
		Assert.NotNull(Find("Skip"));
		Run("wait 2");
		Assert.True(Settings.hasDoneTutorial);
		Assert.NotNull(Find("Retry"));
		Run("wait 5");
		Assert.Equal("race_sydney", Application.loadedLevelName);
		Run("scene Tutorial");
		// Once the tutorial is done, loading it sends the player straight to the race.
		Assert.Equal("race_sydney", Application.loadedLevelName);
		// The flag is set back so the second run plays the tutorial instead of skipping to the
		// race.
		Settings.hasDoneTutorial = false;
		Run("scene Tutorial", "wait 3", "click Skip");
		Assert.True(Settings.hasDoneTutorial);
		Assert.Equal("race_sydney", Application.loadedLevelName);
	}

	[Fact]
	public void Race_gives_control_at_the_first_gate_times_the_lap_and_ends()
	{
		Best(10.5f);
		Run("scene race_sydney", "steer 1000 2");
		// Steering for the first two seconds does nothing, because control only comes at the first
		// gate.
		Assert.Equal(0f, At("Plane").position.x);
		Run("wait 2.2");
		Assert.True(Find("Plane").GetComponent<Movement>().controllable);
		Assert.Equal("GO", Text("Plane/GO"));
		Run("wait 2", "steer 1000 3.1", "wait 4.5", "steer 1000 3.1", "wait 2.5");
		// Against the stored 10.5 s, this prefix means a lap from 14.5 s up to just under 15.5 s.
		// The commands match Lap and total 19.4 s.
		Assert.StartsWith("Slower by 4.", Text("Plane/GO"));
		Assert.NotNull(Find("Retry"));
		Assert.NotNull(Find("Exit"));
		Run("wait 5");
		Assert.Equal("Leaderboards", Application.loadedLevelName);
	}

	[Fact]
	public void Hitting_a_pylon_adds_three_seconds()
	{
		Run("scene race_sydney", "wait 4.1", "steer 1000 0.16", "wait 1.5");
		Assert.Equal("Pylon Hit! +3s", Text("Plane/PenaltyTime"));
		// About 1.7 s flown since the first gate plus the 3 s penalty lands between 4.5 and 5.
		Assert.InRange(Find("Plane").GetComponent<RaceControl>().curLapTime, 4.5f, 5f);
		Assert.True(Find("Plane/HitSound").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void Leaving_the_course_reloads_the_race()
	{
		Run("scene race_sydney", "wait 9");
		// Nine seconds without steering takes the plane out of the competition area. The log line,
		// and a plane back behind z = -300, show the race reloaded.
		Assert.Contains("EXIT COMPETITIONARREA:PlaneCollider", output.ToString());
		Assert.True(At("Plane").position.z < -300);
	}

	[Fact]
	public void Flight_display_shows_speed_gates_clock_best_and_next_gate()
	{
		Run("scene race_sydney", "wait 1");
		Assert.Equal("GET READY!", Text("Plane/Timer"));
		Assert.Equal("GATE 0/4", Text("Plane/Gate"));
		// The seeded 639.999 s is 10 min 39.999 s, and truncating to tenths gives 10:39.9.
		Assert.Equal("PB 10:39.9", Text("Plane/PB"));
		Assert.True(int.Parse(Text("Plane/Speed")) > 50);
		Assert.False(Find("Plane/Crosshair").GetComponent<Renderer>().enabled);
		Run("wait 3.5");
		Assert.StartsWith("0:00.", Text("Plane/Timer"));
		Assert.Equal("GATE 1/4", Text("Plane/Gate"));
		// After gate 1 is passed, the next pylon shows its place, 2 of 4.
		Assert.Equal("2/4", Text("Pylon2/Count"));
		Assert.True(Find("Plane/Crosshair").GetComponent<Renderer>().enabled);
	}

	[Fact]
	public void Pause_stops_time_and_sound_and_resume_undoes_it()
	{
		Run("scene race_sydney", "wait 1", "click Pause");
		Vector3 stopped = At("Plane").position;
		Run("wait 1");
		// With the time scale at 0, a further second of waiting must leave the plane exactly where
		// it stopped.
		Assert.Equal(stopped, At("Plane").position);
		Assert.True(AudioListener.pause);
		Assert.Null(Find("Pause"));
		Run("click Resume");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(AudioListener.pause);
		Assert.Null(Find("Leave"));
		// Escape toggles the same pause as the buttons, first pausing and then resuming.
		Run("key escape");
		Assert.Equal(0f, Time.timeScale);
		Assert.NotNull(Find("Resume"));
		Run("key escape");
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void Leaderboard_places_the_player_and_reloads_per_class()
	{
		Best(25.45f);
		Run("scene Leaderboards");
		// Only cloned rows are kept, sorted from the top of the board down, so index 0 is first
		// place.
		Transform[] rows = At("Board").Cast<Transform>().Where(r => r.name.Contains("Clone")).OrderByDescending(r => r.position.y).ToArray();
		// The board has 31 rows: the 30 fake times plus the player's.
		Assert.Equal(31, rows.Length);
		Assert.Equal("#1", rows[0].FindChild("Index").GetComponent<TextMesh>().text);
		Assert.Equal("", rows[0].FindChild("Split").GetComponent<TextMesh>().text);
		Assert.Equal("Top", rows[0].FindChild("bg").renderer.sharedMaterial.name);
		// A best of 25.45 s places the player 15th.
		Assert.Equal(":: PLAYER ONE ::", rows[14].FindChild("Pilot").GetComponent<TextMesh>().text);
		Assert.Equal("+0.637", rows[14].FindChild("Split").GetComponent<TextMesh>().text);
		Assert.Equal("Player", rows[14].FindChild("bg").renderer.sharedMaterial.name);
		float y = At("Board").position.y;
		Run("hold Up 0.5");
		Assert.True(At("Board").position.y < y);
		Run("hold Class300 0.02");
		Assert.Equal(300, Settings.categorySelection);
		// An exact 36 shows the class-200 rows were removed, not kept beside the class-300 ones.
		Assert.Equal(36, At("Board").Cast<Transform>().Count(r => r.name.Contains("Clone")));
	}

	[Fact]
	public void The_plane_shows_its_class_banks_spins_and_smokes()
	{
		Settings.categorySelection = 300;
		// Quality goes from 0 to Med with one click, so smoke is on. Class 300 selects the
		// RBAR_300 model alone.
		Run("scene Intro", "click Graphics", "scene race_sydney", "wait 0.1");
		Assert.NotNull(Find("RBAR_300"));
		Assert.Null(Find("RBAR_200"));
		Assert.Null(Find("RBAR_lowpoly"));
		Quaternion propeller = At("Propeller").localRotation;
		Run("wait 4.5", "steer 1000 0.5");
		Assert.NotEqual(propeller, At("Propeller").localRotation);
		// Euler angles run from 0 to 360, so 270–330 is a bank of 30 to 90 degrees one way while
		// steering.
		Assert.InRange(At("Model").eulerAngles.z, 270f, 330f);
		Transform puff = At("SmokePuff(Clone)");
		float scale = puff.localScale.x, alpha = puff.renderer.material.color.a;
		Run("wait 1");
		Assert.True(puff.localScale.x > scale && puff.renderer.material.color.a < alpha);
		Run("wait 4");
		// The implicit bool of a destroyed object is false, so the puff has been destroyed within
		// about five seconds.
		Assert.False(puff.gameObject);
	}

	[Fact]
	public void Cameras_follow_linger_zoom_bob_circle_and_spin()
	{
		Run("scene race_sydney", "wait 3");
		Vector3 gap = At("Plane").position - Camera.main.transform.position;
		Assert.InRange(new Vector3(gap.x, 0, gap.z).magnitude, 35f, 45f);
		Run("wait 3.2", "steer 1000 1");
		Camera follow = Find("FollowCamera").GetComponent<Camera>();
		Assert.Equal(40f, follow.fieldOfView);
		Assert.True(Find("FollowCamera").GetComponent<CameraLerpFollow>().relative.y > 100);
		Run("steer 1000 2.1", "wait 4.5", "steer 1000 3.1", "wait 2.5");
		float plane = At("Plane").position.y, cam = Camera.main.transform.position.y;
		Run("wait 2");
		// The plane climbs more than four times as far as the camera, which shows the camera lags
		// behind.
		Assert.True(At("Plane").position.y - plane > 4 * (Camera.main.transform.position.y - cam));
		// A forward y from 0.3 to 0.65 is a climb of about 17 to 40 degrees.
		Assert.InRange(At("Plane").forward.y, 0.3f, 0.65f);

		Run("scene race_sydney");
		// The rigidbody and lookForwardMagnitude are set before the first frame runs, so the
		// camera starts with them.
		Find("Plane").AddComponent<Rigidbody>();
		Find("FollowCamera").GetComponent<CameraLerpFollow>().lookForwardMagnitude = 1;
		Run("wait 6");
		Assert.True(Find("FollowCamera").transform.forward.z > 0.5f);

		Run("scene Intro", "wait 1");
		float bob = Camera.main.transform.position.y;
		Run("hold SpinRight 1");
		Assert.NotEqual(bob, Camera.main.transform.position.y);
		Assert.NotEqual(0f, At("Showcase").eulerAngles.y);
		Vector3 orbit = At("Orbiter").position - At("Showcase").position;
		// The orbiter stays about 4 units from the showcase in the horizontal plane.
		Assert.InRange(new Vector3(orbit.x, 0, orbit.z).magnitude, 3.9f, 4.1f);
	}

	[Fact]
	public void Cutscene_moves_the_character_through_its_waypoints_once_the_plane_is_in()
	{
		Run("scene Tutorial", "wait 2.5");
		Vector3 start = At("Guide").position;
		Run("wait 4");
		Assert.NotEqual(start, At("Guide").position);
		Assert.Equal(At("Waypoint2").position, At("Guide").position);
		Assert.Contains("this waypoint: 1, next: 2/2", output.ToString());

		// The first run waited 6.5 s, past the 5 s at which the tutorial marks itself done, so the
		// flag is cleared again.
		Settings.hasDoneTutorial = false;
		Run("scene Tutorial");
		Find("CutsceneZone").GetComponent<CutsceneMoveWaypoints>().rotateFollowTransformRotate = true;
		Run("wait 8.5");
		Assert.Equal(At("Waypoint2").position, At("Guide").position);
		// The output holds both runs, and n matches split into n + 1 pieces, so 2 means the
		// message was printed once per run.
		Assert.Equal(2, output.ToString().Split("next: 2/2").Length - 1);
	}
}
