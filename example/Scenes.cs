// The game's scenes for the host, built in code: only the objects and components that the scripts
// look up, named as they look them up, with the inspector values the scripts imply. There is no
// art: a blank material stands where a script needs one.
using UnityEngine;

/// <summary>
/// Builds each scene the host plays and registers the builders with the engine. Register hands
/// Engine.AddScene one action per scene name. On a load the engine removes the objects that are not
/// kept, runs that action, and only afterwards sends Awake to the new root objects, so every field
/// a builder sets on a script is in place before that script's Awake runs. Make, Box, Look and
/// Label each add one piece and return the object, so they nest, as Button does. Tutorial and
/// race_sydney share one builder, Race, told apart by a flag.
/// </summary>
public static class Scenes
{
	/// <summary>In build order; the first one starts the game.</summary>
	public static void Register()
	{
		// The order sets the build indices that LoadLevel(int) and loadedLevel use: Opening 0,
		// Intro 1, Category 2, Tutorial 3, race_sydney 4, Leaderboards 5, Unlock 6. A name lookup
		// finds the first match.
		Engine.AddScene("Opening", Opening);
		Engine.AddScene("Intro", Intro);
		Engine.AddScene("Category", Category);
		Engine.AddScene("Tutorial", () => Race(true));
		Engine.AddScene("race_sydney", () => Race(false));
		Engine.AddScene("Leaderboards", Leaderboards);
		Engine.AddScene("Unlock", Unlock);
	}

	/// <summary>
	/// Each call gives a separate object, so Intro's normalMaterial for the leaderboard button is
	/// not the material its renderer holds, only one with the same name.
	/// </summary>
	static Material Blank(string name) { return new Material { name = name }; }

	/// <summary>
	/// The parent is set before localPosition, so the position counts from the parent, or from the
	/// world when parent is null; children of the plane or the camera move with it.
	/// </summary>
	static GameObject Make(string name, Transform parent, float x, float y, float z)
	{
		var g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	static GameObject Box(string name, Transform parent, float x, float y, float z, Vector3 size, bool trigger)
	{
		GameObject g = Make(name, parent, x, y, z);
		Collider c = g.AddComponent<Collider>();
		c.size = size;
		c.isTrigger = trigger;
		return g;
	}

	static GameObject Look(GameObject g, string material)
	{
		g.AddComponent<Renderer>().sharedMaterial = Blank(material);
		return g;
	}

	static GameObject Label(GameObject g, string text)
	{
		g.AddComponent<TextMesh>().text = text;
		return g;
	}

	/// <summary>
	/// Every button is a solid box 2 wide, 1 high and 2 deep, with a material named Blank and its
	/// caption as TextMesh text, which Show prints in quotes.
	/// </summary>
	static GameObject Button(string name, Transform parent, float x, float y, float z, string text)
	{
		return Label(Look(Box(name, parent, x, y, z, new Vector3(2, 1, 2), false), "Blank"), text);
	}

	static OnClickGoScene GoScene(GameObject button, string scene)
	{
		OnClickGoScene go = button.AddComponent<OnClickGoScene>();
		go.sceneName = scene;
		return go;
	}

	/// <summary>
	/// Camera.main matches this tag, and the host's click and hold need Camera.main to turn an
	/// object's position into a pointer position; Opening has no camera, so nothing in it can be
	/// clicked.
	/// </summary>
	static Camera MainCamera(float x, float y, float z)
	{
		GameObject g = Make("Main Camera", null, x, y, z);
		g.tag = "MainCamera";
		return g.AddComponent<Camera>();
	}

	static void Opening()
	{
		GameObject music = Make("Music", null, 0, 0, 0);
		AudioSource audio = music.AddComponent<AudioSource>();
		audio.loop = true;
		audio.Play();
		music.AddComponent<LoadNewSceneOnTop>();
	}

	static void Intro()
	{
		MainCamera(0, 0, -10).gameObject.AddComponent<CameraBob>().amount = 0.002f;
		GoScene(Button("Race", null, -4, 2, 0, "Race"), "Tutorial");
		GoScene(Button("Category", null, 0, 2, 0, "Plane class"), "Category");
		OnClickGoScene board = GoScene(Button("Leaderboards", null, 4, 2, 0, "Leaderboards"), "Leaderboards");
		board.materialChange = true;
		board.normalMaterial = Blank("Blank");
		board.mouseOverMaterial = Blank("Highlight");
		GameObject graphics = Button("Graphics", null, 0, 0, 0, "");
		graphics.AddComponent<ToggleGraphics>().text = graphics.GetComponent<TextMesh>();
		Make("Menu", null, 0, 0, 0).AddComponent<BackButton>().sceneName = "!exit";
		GameObject showcase = Look(Make("Showcase", null, 0, -3, 5), "Plane");
		// dir takes -1 and then 1: SpinLeft at x -4 captioned <, and SpinRight at x 4 captioned >,
		// both turning the showcase.
		for (int dir = -1; dir <= 1; dir += 2) {
			OnClickRotateObject spin = Button(dir < 0 ? "SpinLeft" : "SpinRight", null, 4 * dir, -3, 0, dir < 0 ? "<" : ">").AddComponent<OnClickRotateObject>();
			spin.rotated = new[] { showcase.transform };
			spin.dir = dir;
		}
		RotateAroundSpaceship orbiter = Look(Make("Orbiter", null, 0, -1, 5), "Plane").AddComponent<RotateAroundSpaceship>();
		orbiter.otherShip = showcase.transform;
		orbiter.amount = 4;
	}

	/// <summary>The camera looks along x at the two options, each flat in x as their scales imply.</summary>
	static void Category()
	{
		// Yaw 90 turns forward from +z to +x, toward the options at x 10 and their planes at x 12.
		Camera cam = MainCamera(0, 1, 0);
		cam.transform.rotation = Quaternion.Euler(0, 90, 0);
		CameraPan pan = cam.gameObject.AddComponent<CameraPan>();
		pan.speed = 2;
		cam.gameObject.AddComponent<SmootherLookAt>().damping = 3;
		var options = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			// For i 0 this gives class 200 at z -3, with its camera spot at (2, 1, -1.5); for i 1,
			// class 300 at z 3, with its spot at (2, 1, 1.5).
			int value = 200 + 100 * i;
			float z = 6 * i - 3;
			GameObject camPos = Make("CamPos" + value, null, 2, 1, z / 2);
			camPos.transform.rotation = cam.transform.rotation;
			options[i] = Label(Look(Box("Option" + value, null, 10, 0, z, Vector3.one, false), "Blank"), "Class " + value);
			OnClickChangeVar option = options[i].AddComponent<OnClickChangeVar>();
			option.camPos = camPos.transform;
			option.selectionPlane = Look(Make("Plane" + value, null, 12, 0, z), "Plane").transform;
			option.buttonValue = value;
			option.setsCategory = true;
			options[i].transform.localScale = option.scaleSmall;
			options[i].AddComponent<SelectedButton>().category = value;
			if (value == 200) pan.target = camPos.transform;
		}
		options[0].GetComponent<OnClickChangeVar>().otherOption = options[1].transform;
		options[1].GetComponent<OnClickChangeVar>().otherOption = options[0].transform;
		// Lock300 stands at x 9, z 3, between the camera and the class 300 option at x 10; it is
		// thin along the view and 4 deep in z.
		Label(Look(Box("Lock300", null, 9, 0, 3, new Vector3(0.5f, 2, 4), false), "Lock"), "Top 15 in class 200 unlocks").AddComponent<BlockF300>();
		GoScene(Button("Go", null, 10, -3, 0, "Race"), "Tutorial");
		GameObject menu = Make("Menu", null, 0, 0, 0);
		menu.AddComponent<SetCurrentCategory>().buttons = options;
		menu.AddComponent<BackButton>().sceneName = "Intro";
	}

	/// <summary>Gate centres of the closed course, in order: two straights along z joined by turns.</summary>
	public static readonly Vector3[] gates = {
		new Vector3(0, 20, 0), new Vector3(0, 20, 200), new Vector3(220, 20, 200), new Vector3(220, 20, 0)
	};

	/// <summary>The race, or the tutorial: the same plane rig, with a longer run-up to the first
	/// gate and the tutorial's zones on it.</summary>
	static void Race(bool tutorial)
	{
		// The first gate is at z 0, so the run-up is 1200 in the tutorial and 400 in the race; the
		// tutorial's zones fill the extra distance.
		float startZ = tutorial ? -1200 : -400;
		GameObject plane = Make("Plane", null, 0, 20, startZ);
		GameObject collider = Box("PlaneCollider", plane.transform, 0, 0, 0, Vector3.one * 4, false);
		collider.tag = "Player";
		collider.AddComponent<PylonCollisions>();
		collider.AddComponent<AudioSource>();
		Movement move = plane.AddComponent<Movement>();
		move.hasEngineSound = true;
		plane.AddComponent<AudioSource>().loop = true;
		RaceControl race = plane.AddComponent<RaceControl>();
		race.saveToFile = !tutorial;
		race.pylonHitSound = Make("HitSound", plane.transform, 0, 0, 0).AddComponent<AudioSource>();
		Label(Make("GO", plane.transform, 0, 5, 15), "GO").AddComponent<FlashText>();
		Label(Make("PenaltyTime", plane.transform, 0, 8, 15), "").AddComponent<FlashText>();
		Label(Make("Speed", plane.transform, -6, -3, 10), "").AddComponent<SpeedGauge>();
		Label(Make("Timer", plane.transform, 0, 3, 10), "").AddComponent<Timer>();
		Label(Make("PB", plane.transform, 6, 3, 10), "").AddComponent<LaptimeGuage>();
		GameObject model = Make("Model", plane.transform, 0, 0, 0);
		model.AddComponent<ChooseRaceplane>();
		model.AddComponent<PitchRollBasedOnMovement>().parentPlane = plane;
		foreach (string name in new[] { "RBAR_200", "RBAR_300", "RBAR_lowpoly" })
			Look(Make(name, model.transform, 0, 0, 0), name).SetActive(name == "RBAR_lowpoly");
		Make("Propeller", model.transform, 0, 0, 2).AddComponent<PropellerSpin>();
		GameObject prefabs = Make("Prefabs", null, 0, 0, 0);
		// Prefabs goes inactive first, so SmokePuff is inactive in the hierarchy: the engine does
		// not wake it and Engine.Active leaves it out, which keeps it a template for SmokeOn.
		prefabs.SetActive(false);
		GameObject puff = Make("SmokePuff", prefabs.transform, 0, 0, 0);
		puff.AddComponent<Renderer>().sharedMaterial = new Material { name = "Smoke", color = new Color(1, 1, 1, 0.4f) };
		puff.AddComponent<DestroyAfterInterval>();
		Make("Smoke", plane.transform, 0, 0, -3).AddComponent<SmokeOn>().smokeObject = puff;
		Look(Make("Crosshair", plane.transform, 0, 0, 30), "Blank").AddComponent<DontShowUntilControllable>().controllablePlayer = plane.transform;

		// The poles go under their own root, so the group given to RaceControl, GateGauge and
		// every PylonCount holds only Pylon1 to Pylon4, in gate order.
		GameObject pylons = Make("Pylons", null, 0, 0, 0);
		Transform poles = Make("Poles", null, 0, 0, 0).transform;
		race.pylonGroup = pylons.transform;
		Label(Make("Gate", plane.transform, 6, -3, 10), "").AddComponent<GateGauge>().pylonGroup = pylons.transform;
		for (int i = 0; i < gates.Length; i++) {
			GameObject pylon = Make("Pylon" + (i + 1), pylons.transform, gates[i].x, gates[i].y, gates[i].z);
			Label(Make("Count", pylon.transform, 0, 40, 0), "").AddComponent<PylonCount>().pylonGroup = pylons.transform;
			Box("GateTrigger", pylon.transform, 0, 0, 0, new Vector3(60, 60, 4), true);
			// A pole stands 37 to either side of the gate centre in x; for the first gate that is
			// (-37, 20, 0) and (37, 20, 0). These are world positions because Poles sits at the
			// origin.
			for (int side = -1; side <= 1; side += 2)
				Box("Pole", poles, gates[i].x + 37 * side, 20, gates[i].z, new Vector3(4, 60, 4), true).AddComponent<PylonWingCollision>().playerCollider = collider;
		}
		// Taken as full extents, as a box collider's size is, the area spans x -100 to 330, y -100
		// to 300 and z -1300 to 600, so both starts and all four gates lie inside it.
		GameObject area = Box("CourseArea", null, 115, 100, -350, new Vector3(430, 400, 1900), true);
		area.AddComponent<AudioSource>();
		area.AddComponent<OutOfBounds>().player = collider;

		// The camera starts 12 above and 40 behind the plane, the height and distance
		// SmootherFollow keeps, so its first frame leaves the camera where it is.
		Camera cam = MainCamera(0, 32, startZ - 40);
		move.cam = cam;
		SmootherFollow follow = cam.gameObject.AddComponent<SmootherFollow>();
		follow.target = plane.transform;
		follow.distance = 40;
		follow.height = 12;
		Transform view = cam.transform;
		GameObject pause = Button("Pause", view, 6, 4.5f, 10, "II"), resume = Button("Resume", view, -2, -1.5f, 10, "Resume");
		GameObject leave = Button("Leave", view, 2, -1.5f, 10, "Exit race");
		GoScene(leave, "Intro");
		Puse pausing = pause.AddComponent<Puse>();
		pausing.menuButton = new[] { resume, leave };
		Puse resuming = resume.AddComponent<Puse>();
		resuming.isResumeButton = true;
		resuming.menuButton = new[] { pause };
		race.retryButton = Button("Retry", view, -2, -3.5f, 10, "Retry");
		GoScene(race.retryButton, tutorial ? "Tutorial" : "race_sydney");
		race.exitButton = Button("Exit", view, 2, -3.5f, 10, "Exit");
		GoScene(race.exitButton, "Intro");
		// These start inactive. They get no Awake or Start, and Host.Find searches only active
		// objects, so the host cannot click them until a script turns them on.
		foreach (GameObject hidden in new[] { resume, leave, race.retryButton, race.exitButton }) hidden.SetActive(false);

		// This second camera has no MainCamera tag, so Camera.main and the host's clicks stay on
		// the chase camera.
		GameObject second = Make("FollowCamera", null, 0, 80, startZ - 100);
		CameraLerpFollow lerp = second.AddComponent<CameraLerpFollow>();
		lerp.cam = second.AddComponent<Camera>();
		lerp.player = plane.transform;
		lerp.relative = new Vector3(0, 60, -100);
		CameraAngleTrigger angle = Box("CameraZone", null, 110, 20, 420, new Vector3(260, 100, 80), true).AddComponent<CameraAngleTrigger>();
		angle.c = lerp;
		angle.cam = lerp.cam;
		angle.relativePosition = new Vector3(0, 150, 0);
		angle.perspective = 40;

		if (!tutorial) return;
		Make("TutorialStart", null, 0, 0, 0).AddComponent<SkipTutorial>().sceneName = "race_sydney";
		GameObject skip = Button("Skip", view, 0, -3.5f, 10, "Skip tutorial");
		skip.AddComponent<TutorialComplete>();
		GoScene(skip, "race_sydney");
		skip.SetActive(false);
		// From the tutorial start at z -1200 the zones follow in order: SkipZone at -1000,
		// CutsceneZone at -900, waypoints at -800 and -700, and EndZone at -700, all before the
		// first gate.
		AllowSkipOnCollide allow = Box("SkipZone", null, 0, 20, startZ + 200, new Vector3(100, 100, 20), true).AddComponent<AllowSkipOnCollide>();
		allow.playerCollider = collider;
		allow.skipButton = skip;
		CutsceneMoveWaypoints cutscene = Box("CutsceneZone", null, 0, 20, startZ + 300, new Vector3(100, 100, 20), true).AddComponent<CutsceneMoveWaypoints>();
		cutscene.animatedCharacter = Look(Make("Guide", null, 60, 20, startZ + 300), "Guide").transform;
		cutscene.waypoints = new[] { Make("Waypoint1", null, 60, 40, startZ + 400).transform, Make("Waypoint2", null, 0, 40, startZ + 500).transform };
		cutscene.waitingTimes = new[] { 0.5f, 0.5f };
		cutscene.detectionCharacters = new[] { collider.transform };
		cutscene.useRigidbodyAnimation = false;
		cutscene.characterSpeed = 2;
		cutscene.characterRotationSpeed = 0.2f;
		Box("EndZone", null, 0, 20, startZ + 500, new Vector3(100, 100, 20), true).AddComponent<EndTutorialOnCollide>().playerCollider = collider;
	}

	static void Leaderboards()
	{
		MainCamera(0, 0, -20);
		GameObject board = Make("Board", null, 0, 0, 0);
		GameObject row = Make("Row", board.transform, 0, 0, 0);
		string[] columns = { "Index", "Pilot", "Time", "Split" };
		for (int i = 0; i < columns.Length; i++) Label(Make(columns[i], row.transform, 3 * i - 5, 0, 0), "");
		Look(Make("bg", row.transform, 0, 0, 0.5f), "Blank");
		PopulateLeaderboard populate = board.AddComponent<PopulateLeaderboard>();
		populate.leaderboardEntry = row;
		populate.playerMaterial = Blank("Player");
		populate.topMaterial = Blank("Top");
		populate.cam1 = Make("cam1", null, 0, 0, 0).transform;
		for (int dir = -1; dir <= 1; dir += 2) {
			// With dir -1 this makes Up at y 3, which moves the board by (0, -2, 0); with dir 1 it
			// makes Down at y -3, which moves it by (0, 2, 0).
			GameObject button = Button(dir < 0 ? "Up" : "Down", null, 6, -3 * dir, -10, dir < 0 ? "Up" : "Down");
			MoveObjectOnButton scroll = button.AddComponent<MoveObjectOnButton>();
			scroll.moveObject = board.transform;
			scroll.movement = new Vector3(0, 2 * dir, 0);
			scroll.upperLimit = -12;
			scroll.lowerLimit = -5;
			if (dir < 0) populate.btnUp = button.transform;
			else populate.btnDown = button.transform;
		}
		for (int category = 200; category <= 300; category += 100)
			Button("Class" + category, null, -6, category == 200 ? 3 : 1.5f, -10, "Class " + category).AddComponent<ResetLeaderboard>().category = category;
		Make("Menu", null, 0, 0, 0).AddComponent<BackButton>().sceneName = "Intro";
	}

	static void Unlock()
	{
		MainCamera(0, 0, -10);
		Label(Make("Message", null, 0, 2, 0), "Class 300 unlocked");
		GoScene(Button("Continue", null, 0, 0, 0, "Continue"), "Category");
	}
}
