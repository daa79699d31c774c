// The host: does the engine player's part on the stand-in in stubs/UnityEngine. It registers the
// scenes of Scenes.cs, starts the first one and plays them from typed commands, a command a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
	static void Main()
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Run(line);
	}

	static bool registered;

	/// <summary>Registers the scenes once and plays the first.</summary>
	public static void Start()
	{
		if (!registered) Scenes.Register();
		registered = true;
		Engine.loaded = name => Console.WriteLine("Loaded " + name);
		Engine.quit = false;
		Engine.Play("Opening");
	}

	/// <summary>Carries out one command and prints what it did.</summary>
	public static void Run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		float seconds, x;
		bool timed = float.TryParse(w[w.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds);
		Vector3 pointer = Input.mousePosition;
		if (w[0] == "scene" && w.Length == 2) {
			Engine.Play(w[1]);
			Frames(0.02f, pointer, false);
			return;
		}
		if (w[0] == "show" && w.Length == 1) {
			Show();
			return;
		}
		if (w[0] == "wait" && w.Length == 2 && timed) Frames(seconds, pointer, false);
		else if (w[0] == "steer" && w.Length == 3 && timed && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x))
			Frames(seconds, new Vector3(x, Screen.height / 2, 0), true);
		else if (w[0] == "key" && w.Length == 2 && w[1] == "escape") {
			Input.Set(pointer, false, true);
			Frames(0.02f, pointer, false);
		}
		else if ((w[0] == "click" && w.Length == 2) || (w[0] == "hold" && w.Length == 3 && timed)) {
			GameObject target = Find(w[1]);
			if (target == null || Camera.main == null) {
				Console.WriteLine("No active object " + w[1] + " in view");
				return;
			}
			Frames(w[0] == "click" ? 0.02f : seconds, Camera.main.WorldToScreenPoint(target.transform.position), true);
		}
		else {
			Console.WriteLine("Unknown command: " + line + " (scene NAME, wait S, click NAME, hold NAME S, steer X S, key escape, show)");
			return;
		}
		Console.WriteLine("Done: " + line.Trim());
	}

	/// <summary>Runs frames for the seconds given with the pointer there, the button held or not; the
	/// button is let go after them.</summary>
	static void Frames(float seconds, Vector3 pointer, bool held)
	{
		for (int i = 0; i < Math.Max(1, (int)Math.Round(seconds / 0.02f)) && !Engine.quit; i++) {
			if (held) Input.Set(pointer, true);
			Engine.Frame();
		}
		Input.Set(pointer, false);
		if (Engine.quit) Console.WriteLine("Application quit");
	}

	static string Path(Transform t) { return t.parent == null ? t.name : Path(t.parent) + "/" + t.name; }

	/// <summary>The first active object with that name, or whose path ends with it, as in Plane/GO.</summary>
	public static GameObject Find(string path)
	{
		return Engine.Active().FirstOrDefault(g => ("/" + Path(g.transform)).EndsWith("/" + path));
	}

	static void Show()
	{
		Console.WriteLine("Scene " + Application.loadedLevelName + ", time scale " + Time.timeScale + ", quality " + QualitySettings.GetQualityLevel());
		foreach (GameObject g in Engine.Active()) {
			TextMesh text = g.GetComponent<TextMesh>();
			Renderer look = g.GetComponent<Renderer>();
			Console.WriteLine("  " + Path(g.transform) + " " + g.transform.position
				+ (text != null ? " \"" + text.text.Replace("\n", " ") + "\"" : "")
				+ (look != null && look.sharedMaterial != null ? " [" + look.sharedMaterial.name + (look.enabled ? "" : ", hidden") + "]" : ""));
		}
	}
}
