// Stand-in for the Unity engine: the player loop, scene loading, time, input, settings and the
// plain components (camera, audio, text, renderer). Nothing is drawn and no sound is heard.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The host's side of the stand-in: scenes in build order, frames, quitting.</summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		static bool loading;
		internal static int pending = -1;

		public static bool quit;
		/// <summary>Told the scene's name after each load.</summary>
		public static Action<string> loaded;

		/// <summary>Registers a scene in build order; build makes its objects.</summary>
		public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

		/// <summary>Starts afresh on a scene, as the editor's Play does: every object goes.</summary>
		public static void Play(string name)
		{
			foreach (GameObject g in objects) g.kept = false;
			Time.timeScale = 1;
			AudioListener.pause = false;
			Load(Index(name));
		}

		/// <summary>The objects active in the hierarchy, in the order they were made.</summary>
		public static List<GameObject> Active() { return objects.Where(g => g.activeInHierarchy).ToList(); }

		internal static int Index(string name)
		{
			int i = scenes.FindIndex(s => s.Key == name);
			if (i < 0) Debug.Log("Level '" + name + "' is not in the build");
			return i;
		}

		static void Load(int index)
		{
			pending = -1;
			if (index < 0 || index >= scenes.Count) return;
			foreach (GameObject g in objects.ToArray())
				if (!Root(g).kept) Remove(g);
			Physics.Clear();
			Application.loadedLevel = index;
			loading = true;
			scenes[index].Value();
			loading = false;
			foreach (GameObject g in objects.ToArray())
				if (g.transform.parent == null) Awaken(g);
			if (loaded != null) loaded(scenes[index].Key);
		}

		static GameObject Root(GameObject g) { return g.transform.parent == null ? g : Root(g.transform.parent.gameObject); }

		static void Remove(GameObject g)
		{
			foreach (Transform child in g.transform) Remove(child.gameObject);
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
			g.transform.SetParent(null);
			objects.Remove(g);
		}

		/// <summary>Sends Awake to each component of an active object, and of its children, that has
		/// not had it; held back while a scene is being built.</summary>
		internal static void Awaken(GameObject g)
		{
			if (loading || !g.activeInHierarchy) return;
			foreach (Component c in g.components.ToArray())
				if (!c.awoken) {
					c.awoken = true;
					Send(c, "Awake");
				}
			foreach (Transform child in g.transform) Awaken(child.gameObject);
		}

		internal static List<T> Live<T>() where T : Component
		{
			var live = new List<T>();
			foreach (GameObject g in objects)
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is T) live.Add((T)c);
			return live;
		}

		internal static void Send(GameObject g, string message, params object[] args)
		{
			foreach (Component c in g.components.ToArray()) Send(c, message, args);
		}

		/// <summary>Calls the script's method of that name, private or not, if it has one. An
		/// exception is printed and the game goes on, as in the engine.</summary>
		internal static void Send(Component c, string message, params object[] args)
		{
			if (!(c is MonoBehaviour)) return;
			MethodInfo m;
			if (!messages.TryGetValue((c.GetType(), message), out m))
				messages[(c.GetType(), message)] = m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try { m.Invoke(c, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) {
				Console.WriteLine(e.InnerException.GetType().Name + " in " + c.GetType().Name + "." + message + ": " + e.InnerException.Message);
			}
		}

		static void Step(string message)
		{
			foreach (MonoBehaviour b in Live<MonoBehaviour>())
				if (b.started && b.gameObject.activeInHierarchy && !b.destroyed) Send(b, message);
		}

		/// <summary>One frame of Time.fixedDeltaTime: Start where due, FixedUpdate and the physics
		/// step unless time is stopped, Update, then the destroyed objects go and a level that was
		/// asked for is loaded.</summary>
		public static void Frame()
		{
			foreach (MonoBehaviour b in Live<MonoBehaviour>())
				if (!b.started && b.gameObject.activeInHierarchy) {
					b.started = true;
					Send(b, "Start");
				}
			if (Time.timeScale != 0) {
				Time.deltaTime = Time.fixedDeltaTime;
				Step("FixedUpdate");
				Physics.Step();
			}
			Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
			Step("Update");
			foreach (GameObject g in doomed) Remove(g);
			doomed.Clear();
			if (pending >= 0) Load(pending);
			Input.EndFrame();
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get { return Engine.scenes[loadedLevel].Key; } }

		/// <summary>At the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.pending = Engine.Index(name); }
		public static void LoadLevel(int index) { Engine.pending = index; }
		public static void Quit() { Engine.quit = true; }
	}

	public static class Time
	{
		internal const float fixedDeltaTime = 0.02f;
		public static float deltaTime { get; internal set; } = fixedDeltaTime;
		public static float timeScale = 1;
	}

	public enum KeyCode { Escape }

	/// <summary>Set by the host between frames.</summary>
	public static class Input
	{
		static bool button, wasDown, escape;
		public static Vector3 mousePosition { get; private set; }

		public static bool GetMouseButton(int index) { return button; }
		public static bool GetMouseButtonDown(int index) { return button && !wasDown; }
		public static bool GetKeyDown(KeyCode key) { return escape; }

		/// <summary>The pointer, the left button held or not, and Escape pressed in the next frame.</summary>
		public static void Set(Vector3 pointer, bool held, bool escapeDown = false)
		{
			mousePosition = pointer;
			button = held;
			if (!held) wasDown = false;
			escape = escapeDown;
		}

		internal static void EndFrame()
		{
			wasDown = button;
			escape = false;
		}
	}

	public static class Screen
	{
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	/// <summary>Kept in PlayerPrefs.txt in the working directory, a key and its value a line.</summary>
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs;

		static Dictionary<string, string> Prefs {
			get {
				if (prefs == null)
					prefs = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				return prefs;
			}
		}

		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static float GetFloat(string key) { string v; return Prefs.TryGetValue(key, out v) ? float.Parse(v, CultureInfo.InvariantCulture) : 0; }
		public static int GetInt(string key) { string v; int i; return Prefs.TryGetValue(key, out v) && int.TryParse(v, out i) ? i : 0; }
		public static void SetFloat(string key, float value) { Save(key, value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetInt(string key, int value) { Save(key, value.ToString(CultureInfo.InvariantCulture)); }

		public static void DeleteAll()
		{
			Prefs.Clear();
			Save(null, null);
		}

		static void Save(string key, string value)
		{
			if (key != null) Prefs[key] = value;
			File.WriteAllLines(file, Prefs.Select(p => p.Key + "\t" + p.Value));
		}
	}

	public static class QualitySettings
	{
		static int level;
		public static int GetQualityLevel() { return level; }
		public static void SetQualityLevel(int index) { level = index; }
	}

	public class Camera : Component
	{
		public float fieldOfView = 60, orthographicSize = 5;
		public bool isOrthoGraphic;

		/// <summary>The active camera tagged "MainCamera".</summary>
		public static Camera main { get { return Engine.Live<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera")); } }

		static float aspect { get { return (float)Screen.width / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 point)
		{
			float x = 2 * point.x / Screen.width - 1, y = 2 * point.y / Screen.height - 1;
			if (isOrthoGraphic)
				return new Ray(transform.position + transform.rotation * new Vector3(x * orthographicSize * aspect, y * orthographicSize, 0), transform.forward);
			float t = Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			return new Ray(transform.position, (transform.rotation * new Vector3(x * t * aspect, y * t, 1)).normalized);
		}

		/// <summary>Where a point shows on the screen, for a perspective camera; z is its depth.</summary>
		public Vector3 WorldToScreenPoint(Vector3 point)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (point - transform.position);
			float t = Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			return new Vector3((p.x / (p.z * t * aspect) + 1) / 2 * Screen.width, (p.y / (p.z * t) + 1) / 2 * Screen.height, p.z);
		}
	}

	public class AudioSource : Component
	{
		public float volume = 1, pitch = 1;
		public bool loop;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material shared;
		bool own;

		/// <summary>The renderer's own copy of its material, made on first use, as in the engine.</summary>
		public Material material {
			get {
				if (!own && shared != null) shared = new Material { name = shared.name + " (Instance)", color = shared.color };
				own = true;
				return shared;
			}
			set { shared = value; own = true; }
		}
		public Material sharedMaterial { get { return shared; } set { shared = value; own = false; } }
	}
}
