// The console host: it plays Unity's part for the game's scripts. It builds the scenes (Scenes.cs),
// reads one command a line from standard input and runs the game's frames.
using System;
using System.Globalization;
using UnityEngine;

public static class Host {
	public static void Start(string level = "logo") {
		// Engine.Load calls BuildScene, so BuildScene must be set before the first load.
		Engine.BuildScene = Scenes.Build;
		Engine.Load(level);
	}

	public static void Command(string line) {
		// Runs of spaces count as one separator, so a blank line gives no words and is skipped.
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		switch (words[0]) {
			case "tap":
				// A command without its name throws IndexOutOfRangeException, which Main prints as
				// an error.
				GameObject target = Named(words[1]);
				if (target != null)
					Engine.Tap(target.transform.position);
				break;
			case "key":
				if (words[1] == "escape")
					Engine.Key(KeyCode.Escape);
				break;
			case "wait":
				// Seconds become frames at 60 a second: wait 0.5 runs 30 frames.
				Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
				break;
			case "hit":
				GameObject a = Named(words[1]), b = Named(words[2]);
				if (a != null && b != null)
					Engine.Hit(a, b);
				break;
			case "send":
				GameObject receiver = Named(words[1]);
				if (receiver == null)
					break;
				if (words.Length < 4)
					receiver.SendMessage(words[2]);
				else
					receiver.SendMessage(words[2], Argument(words[3]));
				// One frame lets the receiver's reactions take effect, such as a pending
				// LoadLevel, which loads at the end of a frame.
				Engine.Frame();
				break;
			case "show":
				Console.WriteLine("Scene " + Application.loadedLevelName);
				foreach (GameObject go in Engine.Objects)
					if (go.activeInHierarchy) {
						TextMesh text = go.GetComponent<TextMesh>();
						Console.WriteLine(text == null ? go.name : go.name + ": " + text.text.Replace('\n', ' '));
					}
				break;
			default:
				Console.WriteLine("Unknown command " + words[0]);
				break;
		}
	}

	static GameObject Named(string name) {
		GameObject go = GameObject.Find(name);
		if (go == null)
			Console.WriteLine("No object " + name);
		return go;
	}

	/// <summary>
	/// Tries int, then float, then keeps the word: 3 gives the int 3, 2.5 gives a float, and abc
	/// stays a string.
	/// </summary>
	static object Argument(string word) {
		int whole;
		float number;
		if (int.TryParse(word, NumberStyles.Integer, CultureInfo.InvariantCulture, out whole))
			return whole;
		if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
			return number;
		return word;
	}

	static void Main() {
		Start();
		string line;
		// Runs until standard input ends; a failing command prints its message and the loop goes
		// on.
		while ((line = Console.ReadLine()) != null) {
			try {
				Command(line);
			} catch (Exception e) {
				Console.WriteLine("Error: " + e.Message);
			}
		}
	}
}
