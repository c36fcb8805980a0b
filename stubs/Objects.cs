// Stand-in for Unity's object model (UnityEngine), not Unity itself: only what the game's scripts
// call and what the host needs to build a scene.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		string objectName;
		internal bool destroyed;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		public static implicit operator bool(Object o) {
			return o != null && !o.destroyed;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			// The copy gets only the source's own components, shallow-copied, and it starts
			// active; Unity's Instantiate also copies the children and the active state.
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.transform.position = position;
			foreach (Component c in source.components)
				if (!(c is Transform))
					copy.components.Add(c.CopyTo(copy));
			Engine.WakeAll();
			return copy;
		}

		public static void Destroy(Object obj) {
			Destroy(obj, 0);
		}

		public static void Destroy(Object obj, float t) {
			Engine.ScheduleDestroy(obj, t);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider2D collider2D { get { return gameObject.collider2D; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }

		public Component GetComponent(Type type) {
			return gameObject.GetComponent(type);
		}

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		internal Component CopyTo(GameObject owner) {
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			MonoBehaviour script = copy as MonoBehaviour;
			if (script != null)
				script.awoken = script.started = false;
			return copy;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void Invoke(string methodName, float time) {
			InvokeRepeating(methodName, time, 0);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Engine.Schedule(new Engine.Task { owner = this, method = methodName, due = Engine.now + time, repeat = repeatRate });
		}

		public void CancelInvoke(string methodName) {
			Engine.Cancel(this, methodName);
		}

		public void StartCoroutine(IEnumerator routine) {
			Engine.Step(new Engine.Task { owner = this, routine = routine });
		}
	}

	public class Transform : Component {
		/// <summary>
		/// position is a world position of its own: moving a parent moves no child here, unlike in
		/// Unity.
		/// </summary>
		public Vector3 position;
		public Transform parent;
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		public static GameObject Find(string name) {
			foreach (GameObject go in Engine.scene)
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		public void SetActive(bool value) {
			bool wakes = value && !active;
			active = value;
			if (wakes)
				Engine.WakeAll();
		}

		public T AddComponent<T>() where T : Component, new() {
			// No Awake runs here when the component is added, while Unity calls it at once on an
			// active object; here Awake waits for the next WakeAll, from a build, Instantiate or
			// SetActive(true).
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type) {
			foreach (Component c in components)
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public T GetComponent<T>() where T : Component {
			return (T)GetComponent(typeof(T));
		}

		public void SendMessage(string methodName) {
			Engine.Send(this, methodName, false, null, false, true);
		}

		public void SendMessage(string methodName, object value) {
			Engine.Send(this, methodName, true, value, false, true);
		}

		public void BroadcastMessage(string methodName) {
			Engine.Send(this, methodName, false, null, true, true);
		}

		public void BroadcastMessage(string methodName, object parameter) {
			Engine.Send(this, methodName, true, parameter, true, true);
		}
	}
}
