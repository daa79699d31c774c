using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the host afresh for each test, with no stored prefs, and plays commands.</summary>
public abstract class Play
{
	protected readonly StringWriter output = new StringWriter();

	/// <summary>A full lap of the race through every gate in order, as in the README.</summary>
	protected static readonly string[] Lap = { "scene race_sydney", "wait 6.2", "steer 1000 3.1", "wait 4.5", "steer 1000 3.1", "wait 2.5" };

	protected Play()
	{
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		QualitySettings.SetQualityLevel(0);
		Settings.categorySelection = 200;
		Settings.hasDoneTutorial = false;
		Host.Start();
	}

	protected static void Run(params string[] commands)
	{
		foreach (string command in commands) Host.Run(command);
	}

	protected static GameObject Find(string path) { return Host.Find(path); }
	protected static Transform At(string path) { return Find(path).transform; }
	protected static string Text(string path) { return Find(path).GetComponent<TextMesh>().text; }
	protected static string Material(string path) { return Find(path).GetComponent<Renderer>().sharedMaterial.name; }

	/// <summary>A stored class-200 best, past the first-run wipe.</summary>
	protected static void Best(float time)
	{
		PlayerPrefs.SetInt("FirstClear", 1);
		PlayerPrefs.SetFloat("FastestLap200", time);
	}

	/// <summary>Puts the plane into a trigger for one frame, then clear of everything.</summary>
	protected static void Touch(Vector3 place)
	{
		At("Plane").position = place;
		Engine.Frame();
		At("Plane").position = new Vector3(115, 250, -1000);
		Engine.Frame();
	}
}
