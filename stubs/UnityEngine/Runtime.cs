// Stand-in for the Unity engine: saved preferences, web requests, input, screen, time, level
// loading and the frame loop, with only the members that the game's scripts call and what a host
// and the tests need to drive them.
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace UnityEngine {

	public static class PlayerPrefs {
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key) {
			return prefs.TryGetValue(key, out object value) && value is int number ? number : 0;
		}

		public static string GetString(string key) {
			return prefs.TryGetValue(key, out object value) && value is string text ? text : "";
		}

		public static void SetInt(string key, int value) {
			prefs[key] = value;
		}

		public static void SetString(string key, string value) {
			prefs[key] = value;
		}

		public static void DeleteAll() {
			prefs.Clear();
		}
	}

	// A real HTTP GET, done by the time the constructor returns.
	public class WWW {
		static readonly HttpClient client = new HttpClient();

		public string text = "";
		public string error;

		public WWW(string url) {
			try {
				text = client.GetStringAsync(url).GetAwaiter().GetResult();
			} catch (Exception e) {
				error = e.Message;
			}
		}
	}

	public enum KeyCode { LeftArrow, RightArrow }

	public enum TouchPhase { Began }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	// The host sets these for the next frame.
	public static class Input {
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static Vector3 acceleration;
		public static bool mouseButtonDown;
		public static Vector3 mousePosition;
		public static readonly List<Touch> touches = new List<Touch>();

		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseButtonDown; }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	public static class Screen {
		public static int width = 800;
		public static int height = 480;
	}

	public static class Time {
		public static float deltaTime = 0.02f;
		public static float fixedDeltaTime = 0.02f;
	}

	public static class Application {
		// The level last asked for.
		public static string loadedLevelName;

		public static void LoadLevel(string name) {
			loadedLevelName = name;
		}
	}

	// What the engine does around the scripts, for a host and the tests.
	public static class Engine {
		public static void Send(string methodName) {
			foreach (GameObject o in GameObject.scene.ToArray()) {
				if (o.activeSelf) o.SendMessage(methodName);
			}
		}

		// One frame: FixedUpdate, Update, every rigidbody moved by its velocity, then OnGUI, once for a
		// click and once more with the typed text, as Unity runs it once for each input event. A click,
		// a tap and typed text last for this frame only.
		public static void Frame() {
			Send("FixedUpdate");
			Send("Update");
			foreach (GameObject o in GameObject.scene) {
				if (o.activeSelf && o.rigidbody != null) o.transform.position = o.transform.position + o.rigidbody.velocity * Time.deltaTime;
			}
			string typed = GUI.typed;
			GUI.typed = null;
			if (GUI.click != null) GUIPass();
			GUI.typed = typed;
			GUIPass();
			UseUpFrameInput();
		}

		// A click, a tap and typed text.
		static void UseUpFrameInput() {
			Input.mouseButtonDown = false;
			Input.touches.Clear();
			GUI.click = null;
			GUI.typed = null;
		}

		static void GUIPass() {
			GUI.controls.Clear();
			Send("OnGUI");
		}

		// An empty scene, no saved preferences and no input.
		public static void Reset() {
			GameObject.scene.Clear();
			PlayerPrefs.DeleteAll();
			Input.keys.Clear();
			Input.acceleration = new Vector3();
			UseUpFrameInput();
			GUI.controls.Clear();
			GUI.focus = -1;
			Application.loadedLevelName = null;
			Time.deltaTime = Time.fixedDeltaTime;
		}
	}
}
