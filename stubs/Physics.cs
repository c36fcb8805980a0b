// Stand-in for Unity's math, physics queries and components (UnityEngine), not Unity itself:
// colliders are boxes around their object's position, rays go straight into the screen, and no
// physics is simulated.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator +(Vector2 a, Vector2 b) {
			return new Vector2(a.x + b.x, a.y + b.y);
		}

		public static implicit operator Vector2(Vector3 v) {
			return new Vector2(v.x, v.y);
		}

		public static implicit operator Vector3(Vector2 v) {
			return new Vector3(v.x, v.y, 0);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public override string ToString() {
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Quaternion {
		public static readonly Quaternion identity = new Quaternion();
	}

	public struct LayerMask {
		public int value;

		public static implicit operator int(LayerMask mask) {
			return mask.value;
		}

		public static implicit operator LayerMask(int value) {
			return new LayerMask { value = value };
		}
	}

	public static class Mathf {
		public const float Infinity = float.PositiveInfinity;
	}

	public struct Ray {
		public Vector3 origin;
	}

	public struct RaycastHit2D {
		public Collider2D collider;
	}

	public struct RaycastHit {
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public class Camera : Behaviour {
		public static Camera main {
			get {
				foreach (GameObject go in Engine.scene) {
					Camera camera = go.GetComponent<Camera>();
					if (camera != null && go.tag == "MainCamera" && go.activeInHierarchy)
						return camera;
				}
				return null;
			}
		}

		public Ray ScreenPointToRay(Vector3 position) {
			// The screen point becomes world x and y by adding the camera's position, with no
			// projection or screen size, unlike Unity; with the camera at the origin, screen point
			// (4, 0) hits the box at x = 4.
			return new Ray { origin = new Vector3(position.x + transform.position.x, position.y + transform.position.y, transform.position.z) };
		}
	}

	public class Renderer : Behaviour {
	}

	public class Collider2D : Behaviour {
		public Vector2 size = new Vector2(1, 1);
	}

	public class Collider : Behaviour {
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;

		public void AddForce(Vector2 force) {
			// The whole force is added to velocity, and velocity never moves the object; Unity
			// scales the force by mass and step time and moves the body.
			velocity += force;
		}
	}

	public class Animator : Behaviour {
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) {
			bools[name] = value;
		}

		public bool GetBool(string name) {
			bool value;
			return bools.TryGetValue(name, out value) && value;
		}
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class AudioSource : Behaviour {
		public void Play() {
			Console.WriteLine("Sound " + name);
		}
	}

	public static class Physics2D {
		public static Vector2 gravity = new Vector2(0, -9.81f);

		public static RaycastHit2D GetRayIntersection(Ray ray, float distance) {
			return new RaycastHit2D { collider = Nearest<Collider2D>(ray, c => c.size) };
		}

		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) {
			foreach (Collider2D c in Colliders<Collider2D>()) {
				float dx = Math.Max(Math.Abs(point.x - c.transform.position.x) - c.size.x / 2, 0);
				float dy = Math.Max(Math.Abs(point.y - c.transform.position.y) - c.size.y / 2, 0);
				if ((layerMask & (1 << c.gameObject.layer)) != 0 && dx * dx + dy * dy <= radius * radius)
					return c;
			}
			return null;
		}

		// The enabled collider of an active object whose box holds the ray's x and y, nearest the
		// camera first.
		internal static T Nearest<T>(Ray ray, Func<T, Vector3> size) where T : Behaviour {
			T nearest = null;
			foreach (T c in Colliders<T>()) {
				Vector3 p = c.transform.position, s = size(c);
				if (Math.Abs(ray.origin.x - p.x) <= s.x / 2 && Math.Abs(ray.origin.y - p.y) <= s.y / 2
					&& (nearest == null || p.z < nearest.transform.position.z))
					nearest = c;
			}
			return nearest;
		}

		internal static List<T> Colliders<T>() where T : Behaviour {
			List<T> colliders = new List<T>();
			foreach (GameObject go in Engine.scene) {
				T c = go.GetComponent<T>();
				if (c != null && c.enabled && go.activeInHierarchy)
					colliders.Add(c);
			}
			return colliders;
		}
	}

	public static class Physics {
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit { collider = Physics2D.Nearest<Collider>(ray, c => c.size) };
			return hitInfo.collider != null;
		}
	}
}
