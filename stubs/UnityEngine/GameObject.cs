// Stand-in for the Unity engine: objects, components and scripts, with only the members that the
// game's scripts call and what a host and the tests need to drive them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }

		public static void Destroy(Object obj) {
			GameObject.scene.Remove(obj as GameObject);
		}

		// Clones a GameObject and its components into the scene at the given place.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			foreach (Component component in source.components) {
				if (component is Transform) continue;
				Component clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = source.transform.localScale;
			return copy;
		}
	}

	public class GameObject : Object {
		// The scene: every GameObject made and not destroyed.
		public static readonly List<GameObject> scene = new List<GameObject>();

		internal readonly List<Component> components = new List<Component>();
		public bool activeSelf = true;
		public readonly Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		// Active objects only, as in Unity.
		public static GameObject Find(string name) {
			return scene.Find(o => o.activeSelf && o.name == name);
		}

		public void SetActive(bool value) {
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component component in components) {
				if (component is T found) return found;
			}
			return null;
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		// Calls the method of that name, private or not, on each component that has it. An exception
		// is logged and the rest go on, as in Unity.
		public void SendMessage(string methodName, object value = null) {
			foreach (Component component in components.ToArray()) {
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method == null) continue;
				try {
					method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
				} catch (TargetInvocationException e) {
					Console.Error.WriteLine(name + "." + methodName + ": " + e.InnerException);
				}
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
	}

	public class MonoBehaviour : Component {
		// Runs the routine to its end: a WWW that it yields is done by then, so the routine resumes
		// once the request is done. An exception ends this routine alone and is logged.
		public void StartCoroutine(IEnumerator routine) {
			try {
				while (routine.MoveNext()) { }
			} catch (Exception e) {
				Console.Error.WriteLine(name + " coroutine: " + e);
			}
		}
	}
}
