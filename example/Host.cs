// The start: a console host that does the Unity engine's part for the game's scripts, on the engine
// stand-in in stubs/UnityEngine. It reads commands, one a line, from standard input: it builds a
// screen's objects and starts its script, runs frames, feeds input and collisions, and after each
// command prints what the screen shows. README.md lists the commands.
using System;
using System.Globalization;
using UnityEngine;

public static class Host {
	// The game server, set on the screens that ask it.
	public static string server = Environment.GetEnvironmentVariable("SCORE_SERVER") ?? "http://127.0.0.1:8002";

	public static void Main() {
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		for (string line; (line = Console.ReadLine()) != null;) {
			if (line.Trim() == "") continue;
			try {
				Run(line.Trim());
			} catch (Exception e) {
				Console.WriteLine("error: " + e.Message);
			}
			Print();
		}
	}

	public static void Run(string line) {
		string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		string arg = words.Length > 1 ? words[1] : null;
		switch (words[0]) {
			case "pref":
				if (int.TryParse(words[2], out int number)) PlayerPrefs.SetInt(arg, number);
				else PlayerPrefs.SetString(arg, words[2]);
				break;
			case "load":
				Load(arg, words.Length > 2 ? words[2] : "score_bground");
				break;
			case "frame":
				for (int i = arg == null ? 1 : int.Parse(arg); i > 0; i--) {
					Engine.Frame();
					FollowShip();
				}
				Input.keys.Clear();
				Input.acceleration = new Vector3();
				break;
			case "click":
				Input.mouseButtonDown = true;
				Input.mousePosition = ScreenPoint(words);
				GUI.click = new Vector2(float.Parse(words[1]), float.Parse(words[2]));
				break;
			case "touch":
				Input.touches.Add(new Touch { phase = TouchPhase.Began, position = ScreenPoint(words) });
				break;
			case "type":
				GUI.typed = line.Substring(5);
				break;
			case "key":
				Input.keys.Add(Enum.Parse<KeyCode>(arg));
				break;
			case "tilt":
				Input.acceleration = new Vector3(float.Parse(arg), 0, 0);
				break;
			case "press":
				GameObject.Find(arg).SendMessage("OnMouseDown");
				break;
			case "collide":
				GameObject.Find("SHIP").SendMessage("OnCollisionEnter", new Collision { gameObject = GameObject.Find(arg) });
				break;
			case "take":
				GameObject.Find(arg).SendMessage("OnTriggerEnter", GameObject.Find("SHIP").GetComponent<Collider>());
				break;
			default:
				throw new ArgumentException("unknown command " + words[0]);
		}
	}

	// X and Y as the printed rects give them (y down); Unity's input counts y up from the bottom.
	static Vector2 ScreenPoint(string[] words) {
		return new Vector2(float.Parse(words[1]), Screen.height - float.Parse(words[2]));
	}

	// Makes a screen's objects under the names that its script looks up, then sends Start.
	public static void Load(string scene, string background) {
		GameObject.scene.Clear();
		GUI.controls.Clear();
		Application.loadedLevelName = null;
		switch (scene) {
			case "help":
				new GameObject("button_back");
				new GameObject("button_back_en");
				new GameObject("help_bground").AddComponent<help_control>();
				break;
			case "highscore":
			case "result":
				string second = background == "over_bground" ? "button_restart" : "button_continue";
				foreach (string name in new[] { "button_back", "button_back_en", second, second + "_en" }) new GameObject(name);
				if (scene == "highscore") {
					new GameObject(background).AddComponent<highscore_control>().server = server;
					break;
				}
				for (int i = 1; i <= 3; i++) new GameObject("star" + i).AddComponent<Renderer>().enabled = false;
				new GameObject("nextLevel").AddComponent<GUIText>();
				new GameObject(background).AddComponent<next_level>();
				break;
			case "options":
				new GameObject("option_notice").AddComponent<GUIText>();
				new GameObject("button_ok").AddComponent<option_menu>().server = server;
				break;
			case "game":
				Game();
				break;
			default:
				throw new ArgumentException("no scene " + scene);
		}
		Engine.Send("Start");
	}

	// The sea is the x-z plane around the rig at the centre; the camera looks down on it from above.
	static void Game() {
		GameObject ship = new GameObject("SHIP");
		ship.transform.position = new Vector3(-45, 0, 0);
		// Its local z points up, so that it turns on the sea, and it sails along its local x.
		ship.transform.rotation = Quaternion.Euler(-90, 0, 0);
		ship.AddComponent<Rigidbody>();
		ship.AddComponent<AudioSource>();
		ship.AddComponent<Collider>().radius = 2;
		ship_control control = ship.AddComponent<ship_control>();
		control.GunPositionShip = new GameObject("GunPositionShip");
		control.PrefabBulletShip = new GameObject("BulletShip");
		control.PrefabBulletShip.AddComponent<Rigidbody>();
		control.PrefabBulletShip.SetActive(false);
		FollowShip();

		GameObject camera = new GameObject("MainCamera");
		camera.transform.position = new Vector3(0, 100, 0);
		camera.AddComponent<Camera>().orthographicSize = 60;
		camera.AddComponent<AudioSource>();
		new GameObject("Rain");
		// Enemies that are always there, then the groups that a level may hide, on a ring round the rig.
		string[] enemies = { "Enemy1", "Enemy2", "Enemy3", "Enemy7", "Enemy8", "Enemy9", "Enemys4", "Enemys5" };
		for (int i = 0; i < enemies.Length; i++) {
			GameObject enemy = new GameObject(enemies[i]);
			enemy.transform.position = new Vector3(30 * Mathf.Cos(i * 45 * Mathf.Deg2Rad), 0, 30 * Mathf.Sin(i * 45 * Mathf.Deg2Rad));
			enemy.AddComponent<Collider>().radius = 2;
		}
		foreach (string name in new[] { "Health", "Level", "Rada" }) new GameObject(name).AddComponent<TextMesh>().text = name;
		new GameObject("health_bar");
		GameObject rig = new GameObject("HD981");
		rig.AddComponent<attack_count>();
		rig.AddComponent<Collider>().radius = 5;
		GameObject pickup = new GameObject("speed_up");
		pickup.AddComponent<Collider>();
		pickup.AddComponent<speed_up_control>();
		new GameObject("heart_sound").AddComponent<AudioSource>();
	}

	// The gun is a child of the ship, so it goes where the ship goes.
	static void FollowShip() {
		GameObject ship = GameObject.Find("SHIP"), gun = GameObject.Find("GunPositionShip");
		if (ship != null && gun != null) gun.transform.position = ship.transform.position;
	}

	// The GUI controls of the last pass, each object with what it shows, and the level asked for.
	public static void Print() {
		foreach (GUIControl control in GUI.controls) {
			Console.WriteLine("  " + control.kind + " " + control.rect + (control.text == null ? "" : " \"" + control.text + "\""));
		}
		foreach (GameObject o in GameObject.scene) {
			string shown = o.name + (o.activeSelf ? "" : " hidden");
			TextMesh mesh = o.GetComponent<TextMesh>();
			if (mesh != null) shown += " \"" + mesh.text + "\" " + mesh.color;
			GUIText text = o.GetComponent<GUIText>();
			if (text != null) shown += " \"" + text.text + "\"";
			if (o.renderer != null) shown += o.renderer.enabled ? " drawn" : " not drawn";
			if (o.rigidbody != null || o.GetComponent<Collider>() != null) shown += " at " + o.transform.position;
			if (!o.transform.localScale.Equals(new Vector3(1, 1, 1))) shown += " scale " + o.transform.localScale;
			if (o.audio != null) shown += " volume " + o.audio.volume + ", played " + o.audio.plays;
			ship_control ship = o.GetComponent<ship_control>();
			if (ship != null) {
				Vector3 course = o.transform.right;
				shown += $" speed {ship.shipSpeed} heading {Math.Atan2(course.z, course.x) * 180 / Math.PI:0.#}° aim ({ship.enemyPosX:0.##}, {ship.enemyPosY:0.##})";
			}
			Console.WriteLine(shown);
		}
		if (Application.loadedLevelName != null) Console.WriteLine("LoadLevel " + Application.loadedLevelName);
	}
}
