// Stand-in for the Unity player's loop, not Unity itself: it holds the scene, runs its frames at
// 60 a second, and calls the scripts' Awake, Start, Update, Invokes, coroutines and messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		// The host builds the named scene's objects; Awake runs once it is built.
		public static Action<string> BuildScene;

		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly Dictionary<string, GameObject> resources = new Dictionary<string, GameObject>();
		internal static double now;
		internal static bool tapped;
		internal static Vector3 tapPoint;
		internal static readonly List<KeyCode> keys = new List<KeyCode>();
		internal static string pendingLevel;
		static readonly List<GameObject[]> contacts = new List<GameObject[]>();
		static int frame, order;
		static bool built;
		static readonly List<Task> tasks = new List<Task>();
		static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();

		internal class Task {
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public double due;
			public float repeat;
			public int afterFrame, order;
		}

		public static IList<GameObject> Objects { get { return scene.AsReadOnly(); } }

		public static void Load(string level) {
			// Every object goes with the old scene here, while Unity keeps the objects marked with
			// DontDestroyOnLoad.
			foreach (GameObject go in scene)
				go.destroyed = true;
			scene.Clear();
			// Prefabs registered for Resources.Load are dropped with each scene, so Resources.Load
			// finds only what the current scene registered; in Unity, Resources assets do not
			// depend on the loaded scene.
			resources.Clear();
			tasks.Clear();
			destroys.Clear();
			pendingLevel = null;
			Application.loadedLevelName = level;
			built = false;
			BuildScene(level);
			built = true;
			WakeAll();
		}

		// Keeps a GameObject out of the scene as a prefab, registered for Resources.Load under a path.
		public static GameObject Prefab(GameObject go, string path = null) {
			scene.Remove(go);
			if (path != null)
				resources[path] = go;
			return go;
		}

		public static void Tap(Vector3 screenPoint) {
			tapped = true;
			tapPoint = screenPoint;
			Frame();
		}

		public static void Key(KeyCode key) {
			keys.Add(key);
			Frame();
		}

		// The physics engine's part: A and B touch in the next frame, after Start and before Update.
		public static void Hit(GameObject a, GameObject b) {
			contacts.Add(new[] { a, b });
			Frame();
		}

		public static void Run(float seconds) {
			for (int i = (int)Math.Round(seconds * 60); i > 0; i--)
				Frame();
		}

		public static void Frame() {
			frame++;
			foreach (MonoBehaviour script in Scripts())
				if (!script.started && script.enabled && script.gameObject.activeInHierarchy) {
					script.started = true;
					Call(script, "Start", false, null);
				}
			foreach (GameObject[] pair in contacts.ToArray()) {
				// Both objects get the message even when one lacks a Collider2D, which then passes
				// null, and no trigger flag or Rigidbody2D is checked; Unity sends
				// OnTriggerEnter2D only for a trigger contact that involves a Rigidbody2D.
				Send(pair[0], "OnTriggerEnter2D", true, pair[1].collider2D, false, false);
				Send(pair[1], "OnTriggerEnter2D", true, pair[0].collider2D, false, false);
			}
			contacts.Clear();
			foreach (MonoBehaviour script in Scripts())
				if (script.started && script.enabled && script.gameObject.activeInHierarchy)
					Call(script, "Update", false, null);
			// Each frame advances time by a fixed 1/60 s times timeScale, where Unity uses the
			// measured frame time.
			now += Time.timeScale / 60.0;
			Task[] due = tasks.FindAll(t => t.due <= now + 1e-6 && t.afterFrame < frame).ToArray();
			Array.Sort(due, (a, b) => a.due != b.due ? a.due.CompareTo(b.due) : a.order.CompareTo(b.order));
			foreach (Task task in due) {
				if (!tasks.Contains(task))
					continue;
				tasks.Remove(task);
				if (!task.owner)
					continue;
				if (task.routine != null) {
					Step(task);
				} else {
					if (task.repeat > 0) {
						task.due += task.repeat;
						Schedule(task);
					}
					Call(task.owner, task.method, false, null);
				}
			}
			foreach (KeyValuePair<Object, double> d in destroys.ToArray())
				if (d.Value <= now + 1e-6) {
					destroys.Remove(d);
					Remove(d.Key);
				}
			tapped = false;
			keys.Clear();
			// The new scene gets its first frame at once, so that it is seen started.
			if (pendingLevel != null) {
				Load(pendingLevel);
				Frame();
			}
		}

		static List<MonoBehaviour> Scripts() {
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject go in scene)
				foreach (Component c in go.components)
					if (c is MonoBehaviour)
						scripts.Add((MonoBehaviour)c);
			return scripts;
		}

		internal static void WakeAll() {
			if (!built)
				return;
			foreach (MonoBehaviour script in Scripts())
				if (!script.awoken && !script.destroyed && script.gameObject.activeInHierarchy) {
					script.awoken = true;
					Call(script, "Awake", false, null);
				}
		}

		internal static void Schedule(Task task) {
			task.order = order++;
			tasks.Add(task);
		}

		internal static void Cancel(MonoBehaviour owner, string method) {
			tasks.RemoveAll(t => t.owner == owner && t.method == method);
		}

		// Runs a coroutine to its next yield and schedules the rest.
		internal static void Step(Task task) {
			if (!task.routine.MoveNext())
				return;
			WaitForSeconds wait = task.routine.Current as WaitForSeconds;
			task.due = now + (wait != null ? wait.seconds : 0);
			task.afterFrame = frame;
			Schedule(task);
		}

		internal static void ScheduleDestroy(Object obj, float t) {
			destroys.Add(new KeyValuePair<Object, double>(obj, now + t));
		}

		static void Remove(Object obj) {
			Component component = obj as Component;
			if (component != null) {
				component.gameObject.components.Remove(component);
				component.destroyed = true;
				return;
			}
			foreach (GameObject go in WithChildren((GameObject)obj)) {
				go.destroyed = true;
				foreach (Component c in go.components)
					c.destroyed = true;
				scene.Remove(go);
			}
		}

		// The object and all the objects below it.
		static List<GameObject> WithChildren(GameObject go) {
			List<GameObject> family = new List<GameObject> { go };
			for (int i = 0; i < family.Count; i++)
				foreach (GameObject child in scene)
					if (child.transform.parent == family[i].transform)
						family.Add(child);
			return family;
		}

		// SendMessage and BroadcastMessage: every method of that name on the object's scripts
		// (and its children's, when broadcast); one that returns IEnumerator runs as a coroutine.
		public static void Send(GameObject go, string method, bool hasArgument, object argument, bool broadcast, bool logUnreceived) {
			bool received = false;
			foreach (GameObject target in broadcast ? WithChildren(go) : new List<GameObject> { go })
				foreach (Component c in target.components.ToArray())
					if (c is MonoBehaviour && Call((MonoBehaviour)c, method, hasArgument, argument))
						received = true;
			if (!received && logUnreceived)
				Debug.Log("SendMessage " + method + " has no receiver!");
		}

		static bool Call(MonoBehaviour script, string method, bool hasArgument, object argument) {
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			foreach (MethodInfo m in script.GetType().GetMethods(flags)) {
				ParameterInfo[] parameters = m.GetParameters();
				if (m.Name != method || parameters.Length > (hasArgument ? 1 : 0))
					continue;
				object[] arguments = new object[parameters.Length];
				if (parameters.Length == 1) {
					Type type = parameters[0].ParameterType;
					arguments[0] = argument == null || type.IsInstanceOfType(argument) ? argument
						: type.IsEnum ? Enum.ToObject(type, argument) : Convert.ChangeType(argument, type);
				}
				IEnumerator routine = m.Invoke(script, BindingFlags.DoNotWrapExceptions, null, arguments, null) as IEnumerator;
				if (routine != null)
					script.StartCoroutine(routine);
				return true;
			}
			return false;
		}
	}
}
