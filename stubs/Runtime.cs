// Stand-in for Unity's runtime services (UnityEngine), not Unity itself: time, input, output,
// stored preferences and random numbers, as the game's scripts call them.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Time {
		public static float timeScale = 1;
		public static float time { get { return (float)Engine.now; } }
	}

	public enum KeyCode { Escape }

	public enum TouchPhase { Began }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		public static Vector3 mousePosition { get { return Engine.tapPoint; } }
		public static int touchCount { get { return Engine.tapped ? 1 : 0; } }

		public static bool GetMouseButtonDown(int button) {
			return button == 0 && Engine.tapped;
		}

		public static Touch GetTouch(int index) {
			return new Touch { position = Engine.tapPoint, phase = TouchPhase.Began };
		}

		public static bool GetKeyDown(KeyCode key) {
			return Engine.keys.Contains(key);
		}
	}

	public static class Application {
		/// <summary>
		/// This value is only stored: frames run when commands ask for them, and each counts 1/60 s
		/// whatever this holds, while in Unity it sets the player's pace.
		/// </summary>
		public static int targetFrameRate;
		public static string loadedLevelName;

		// Takes effect at the end of the frame.
		public static void LoadLevel(string name) {
			Console.WriteLine("LoadLevel " + name);
			Engine.pendingLevel = name;
		}

		public static void OpenURL(string url) {
			Console.WriteLine("OpenURL " + url);
		}

		public static void Quit() {
			// This only prints, and the host goes on reading commands, where Unity's Quit closes
			// the player.
			Console.WriteLine("Quit");
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) {
			object value;
			return values.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static void SetInt(string key, int value) {
			values[key] = value;
		}

		public static string GetString(string key) {
			object value;
			return values.TryGetValue(key, out value) && value is string ? (string)value : "";
		}

		public static void SetString(string key, string value) {
			values[key] = value;
		}

		public static void DeleteAll() {
			values.Clear();
		}
	}

	public static class Random {
		static System.Random generator = new System.Random();

		public static int seed {
			set { generator = new System.Random(value); }
		}

		// Either bound may be the larger.
		public static float Range(float min, float max) {
			// max is never reached here, while Unity's float Range can return it.
			return min + (float)generator.NextDouble() * (max - min);
		}

		// The maximum is exclusive.
		public static int Range(int min, int max) {
			return max > min ? generator.Next(min, max) : min;
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Resources {
		public static Object Load(string path) {
			GameObject prefab;
			return Engine.resources.TryGetValue(path, out prefab) ? prefab : null;
		}
	}
}
