// The host's part of the engine, and no more: the build list, each scene's objects built in code
// (names, positions and sizes only: the art is not here), and frames run from typed commands.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Length of one simulated frame in seconds; a wait of 0.5 runs Math.Round(0.5 / 0.02) = 25
	/// frames.
	/// </summary>
	const float frame = 0.02f;
	/// <summary>
	/// Set by Build and cleared by Step, so the first press after a scene is built runs one empty
	/// frame first and the new scripts Start before they see input.
	/// </summary>
	static bool fresh;
	/// <summary>
	/// Application.LoadLevel(int) takes its index into this array, and Engine.Load refuses any name
	/// not in it.
	/// </summary>
	static readonly string[] scenes = { "title", "menu", "levelSelection", "CansLevelSelection", "cansGamePLay", "targetsGamePLay" };

	public static void Main () {
		Start ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
			Run (line);
	}

	public static void Start () {
		Screen.width = 800;
		Screen.height = 480;
		Engine.scenes = scenes;
		// Build must be set before the first Load, which calls it to fill the scene.
		Engine.build = Build;
		Engine.Load ("title");
	}

	public static void Run (string line) {
		// Split into at most two parts, so object names with spaces such as Sound ON Button stay
		// whole.
		string[] words = line.Trim ().Split (' ', 2);
		string name = words.Length > 1 ? words[1] : "";
		GameObject target = GameObject.Find (name);
		// Thrown balls are appended to the scene list and the prefab stays outside it, so the last
		// active ballControl is the newest ball in play.
		ballControl ball = GameObject.FindObjectsOfType<ballControl> ().LastOrDefault ();
		float seconds;
		KeyCode key;
		RuntimePlatform platform;
		// For key and platform, Enum.IsDefined rejects numeric text such as 7, which Enum.TryParse
		// would accept.
		if (words[0] == "tap" && target != null) {
			// The pointer moves to the target's on-screen middle before the press, so the scripts'
			// raycasts and hit tests land on it.
			Input.mousePosition = ScreenPoint (target);
			Press (KeyCode.Mouse0);
		} else if (words[0] == "key" && Enum.TryParse (name, out key) && Enum.IsDefined (key))
			Press (key);
		else if (words[0] == "wait" && float.TryParse (name, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
			for (int i = (int)Math.Round (seconds / frame); i > 0; i--)
				Step ();
		else if (words[0] == "hit" && target != null && ball != null) {
			// The collision is made up as a message to the newest ball, with only gameObject
			// filled in, and a frame follows so its effects run.
			ball.gameObject.SendMessage ("OnCollisionEnter", new Collision { gameObject = target });
			Step ();
		} else if (words[0] == "out" && ball != null) {
			ball.gameObject.SendMessage ("OnBecameInvisible");
			Step ();
		} else if (words[0] == "platform" && Enum.TryParse (name, out platform) && Enum.IsDefined (platform))
			Application.platform = platform;
		else if (words[0] == "load")
			Engine.Load (name);
		else if (words[0] == "look") {
			Console.WriteLine ("scene " + Application.loadedLevelName + ", volume " + AudioListener.volume
				+ ", time scale " + Time.timeScale + ", balls " + touchControl.ballCount);
			Console.WriteLine ("active: " + string.Join (", ", GameObject.FindObjectsOfType<GameObject> ().Select (o => o.name)));
		} else if (words[0] == "hit" || words[0] == "out")
			Console.WriteLine (ball == null ? "no ball is in play" : "no active object named " + name);
		else if (words[0] == "tap")
			Console.WriteLine ("no active object named " + name);
		else
			Console.WriteLine ("cannot read: " + line);
	}

	// A scene is on the screen, to be tapped, once it has run a frame.
	static void Press (KeyCode key) {
		if (fresh)
			Step ();
		Input.pressed = key;
		Step ();
	}

	static void Step () {
		fresh = false;
		Engine.Frame (frame);
	}

	// The middle of a GUI texture, or of an object as the main camera shows it.
	static Vector3 ScreenPoint (GameObject o) {
		// A GUI texture's position is a fraction of the screen: Button at (.5, .5) on 800 by 480
		// gives 400 - 40 + 40 = 400 and 240 - 30 + 30 = 240.
		Vector3 p = o.transform.position;
		GUITexture g = o.GetComponent<GUITexture> ();
		if (g != null)
			return new Vector3 (p.x * Screen.width + g.pixelInset.x + g.pixelInset.width / 2, p.y * Screen.height + g.pixelInset.y + g.pixelInset.height / 2, 0);
		Camera camera = Camera.main;
		// Pixels per world unit: 480 / (2 * 5) = 48, so an object at (0, 1) with the camera at the
		// origin lands at (400, 288), the point ScreenPointToRay maps back.
		float k = Screen.height / (2 * camera.orthographicSize);
		Vector3 c = camera.transform.position;
		return new Vector3 (Screen.width / 2f + (p.x - c.x) * k, Screen.height / 2f + (p.y - c.y) * k, 0);
	}

	static void Build (string scene) {
		fresh = true;
		// At z -10, rays cast along +z from the camera start in front of every object built here.
		GameObject camera = Make ("Main Camera", 0, 0, -10);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		if (scene == "title")
			camera.AddComponent<titleScreen> ();
		else if (scene == "menu") {
			mainMenu menu = camera.AddComponent<mainMenu> ();
			camera.AddComponent<AdsController> ();
			Make ("play", 0, 1).AddComponent<Collider> ();
			Make ("Rate", -4, -2).AddComponent<Collider> ();
			Make ("More", 4, -2).AddComponent<Collider> ();
			menu.soundButton = Make ("Sound ON Button", 6, 3);
			menu.muteButton = Make ("Sound Off Button", 6, 3);
			menu.soundButton.AddComponent<Collider> ();
			menu.muteButton.AddComponent<Collider> ();
		} else if (scene == "levelSelection") {
			camera.AddComponent<levelSelection> ();
			Make ("can", -3, 0).AddComponent<Collider> ();
			Make ("target", 3, 0).AddComponent<Collider> ();
		} else if (scene == "CansLevelSelection") {
			camera.AddComponent<GUILayer> ();
			CansLevel select = camera.AddComponent<CansLevel> ();
			camera.AddComponent<PrefClass> ();
			select.Cameraa = camera;
			// GUILayer.HitTest keeps the highest z, so a lock (2) beats its level (1) and a level
			// beats the background (0).
			Button ("Background", .5f, .5f, 0).AddComponent<BackgroundResizer> ();
			GameObject[] levels = new GameObject[20];
			for (int i = 0; i < 20; i++) {
				// Five columns and two rows per page of ten: Level13 (i = 12) gets x .1 + .2 * 2 =
				// .5 and y .65.
				float x = .1f + .2f * (i % 5), y = i % 10 < 5 ? .65f : .35f;
				levels[i] = Button ("Level" + (i + 1), x, y, 1);
				if (i > 0)
					Button ("Lock" + (i + 1), x, y, 2).transform.parent = levels[i].transform;
			}
			select.FirstTenCans = levels.Take (10).ToArray ();
			select.SecondTenCans = levels.Skip (10).ToArray ();
			select.Next = Button ("Next", .75f, .1f, 1);
			select.Back = Button ("Back", .25f, .1f, 1);
			select.Home = Button ("Home", .25f, .1f, 1);
		} else if (scene == "cansGamePLay") {
			camera.AddComponent<GUILayer> ();
			touchControl touch = camera.AddComponent<touchControl> ();
			touch.ball = Make ("ball", prefab: true);
			touch.ball.AddComponent<AudioSource> ();
			touch.ball.AddComponent<Rigidbody> ();
			ballControl ball = touch.ball.AddComponent<ballControl> ();
			ball.forceObject = Make ("force", prefab: true);
			ball.explosionEffect = Make ("explosion", prefab: true);
			ball.ballIncrement = Make ("wings", prefab: true);
			LevelDecider decider = Make ("LevelDecider").AddComponent<LevelDecider> ();
			decider.Levels = new GameObject[20];
			Material explosive = new Material { name = "explosive" }, extra = new Material { name = "extra ball" };
			for (int i = 0; i < 20; i++) {
				// All twenty levels stand at (0, -2), each with cans can1 to can3 at x -1, 0 and
				// 1.
				GameObject level = decider.Levels[i] = Make ("Level" + (i + 1), 0, -2);
				ExplosiveCanRenamer renamer = level.AddComponent<ExplosiveCanRenamer> ();
				renamer.explosiveMaterial = explosive;
				renamer.extraBallMaterial = extra;
				for (int c = 1; c <= 3; c++) {
					GameObject can = Make ("can" + c, c - 2, -2, 0, level);
					can.AddComponent<Collider> ();
					can.AddComponent<Renderer> ();
				}
			}
			pauseControl pause = Make ("pauseControl").AddComponent<pauseControl> ();
			GameObject button = Make ("pause", 7, 4);
			button.AddComponent<Collider> ();
			pause.pauseUIObject = button.AddComponent<Renderer> ();
			// The pause menu and its buttons are prefabs at z -5; instantiating the menu copies
			// its children with it.
			pause.pausePrefab = Make ("pauseMenu", 0, 0, -5, null, true);
			Make ("resume", 0, 2, -5, pause.pausePrefab, true).AddComponent<Collider> ();
			Make ("restart", 0, 0.5f, -5, pause.pausePrefab, true).AddComponent<Collider> ();
			Make ("home", 0, -1, -5, pause.pausePrefab, true).AddComponent<Collider> ();
			Make ("GoBackToMM").AddComponent<GoBackToMM> ().Cameraa = camera;
			Button ("GoBackToGameMenu", .05f, .9f, 1);
		} else if (scene == "targetsGamePLay")
			Make ("bullet").AddComponent<bullet> ();
	}

	static GameObject Make (string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, bool prefab = false) {
		// A prefab is kept out of the scene list, so it runs no scripts and Find never returns it.
		GameObject o = new GameObject (name, prefab);
		o.transform.position = new Vector3 (x, y, z);
		o.transform.parent = parent?.transform;
		return o;
	}

	// A GUI texture at (x, y) of the screen, 80 by 60 pixels.
	static GameObject Button (string name, float x, float y, float z) {
		GameObject o = Make (name, x, y, z);
		// An inset of (-40, -30) centres the 80 by 60 box on the object's screen point.
		o.AddComponent<GUITexture> ().pixelInset = new Rect (-40, -30, 80, 60);
		return o;
	}
}
