// Stand-in for the Unity engine: the built-in components, the camera and ray casts, with only the
// members that the game's scripts call and what a host and the tests need.

namespace UnityEngine {

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;

		public Vector3 right { get { return rotation * new Vector3(1, 0, 0); } }

		// Turns about the object's own axes.
		public void Rotate(Vector3 eulerAngles) {
			rotation = rotation * Quaternion.Euler(eulerAngles);
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	// A sphere of this radius around its object.
	public class Collider : Component {
		public float radius = 0.5f;
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class AudioSource : Component {
		public float volume = 1;
		public int plays;

		public void Play() {
			plays++;
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class TextMesh : Component {
		public string text;
		public Color color = Color.white;
	}

	public class GUIText : Component {
		public string text;
	}

	// A camera that looks straight down on the sea: the screen's centre lies below it, the screen's
	// height spans twice orthographicSize, its x runs along x and its y along z.
	public class Camera : Component {
		public float orthographicSize = 5;

		public static Camera main {
			get {
				foreach (GameObject o in GameObject.scene) {
					Camera camera = o.GetComponent<Camera>();
					if (o.activeSelf && camera != null) return camera;
				}
				return null;
			}
		}

		public Ray ScreenPointToRay(Vector3 position) {
			float scale = 2 * orthographicSize / Screen.height;
			Vector3 above = transform.position;
			Vector3 origin = new Vector3(above.x + (position.x - Screen.width / 2f) * scale, above.y, above.z + (position.y - Screen.height / 2f) * scale);
			return new Ray(origin, new Vector3(0, -1, 0));
		}
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit {
		public Vector3 point;
	}

	public static class Physics {
		// The nearest active collider on the ray, whose direction is of length 1.
		public static bool Raycast(Ray ray, out RaycastHit hit) {
			hit = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (GameObject o in GameObject.scene) {
				Collider collider = o.GetComponent<Collider>();
				if (!o.activeSelf || collider == null) continue;
				Vector3 toCentre = o.transform.position - ray.origin;
				float along = Vector3.Dot(toCentre, ray.direction);
				float missSquared = Vector3.Dot(toCentre, toCentre) - along * along;
				float radiusSquared = collider.radius * collider.radius;
				if (along < 0 || missSquared > radiusSquared) continue;
				float distance = along - Mathf.Sqrt(radiusSquared - missSquared);
				if (distance < nearest) {
					nearest = distance;
					hit.point = ray.origin + ray.direction * distance;
				}
			}
			return nearest < float.MaxValue;
		}
	}
}
