using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the example's scenes with the host's commands and returns what the game printed.
static class Play {
	// A fresh run from the logo, which stores the settings and opens the main menu.
	public static void Reset() {
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		AppStoreBilling.paid = false;
		UnityEngine.Random.seed = 7;
		Output(() => {
			Host.Start();
			Engine.Run(3);
		});
	}

	// Loads a scene as LoadLevel does, runs its first frame, then the commands.
	public static string Load(string level, params string[] commands) {
		return Output(() => {
			Engine.Load(level);
			Engine.Frame();
		}) + Do(commands);
	}

	public static string Do(params string[] commands) {
		return Output(() => Array.ForEach(commands, Host.Command));
	}

	public static GameObject Find(string name) {
		return GameObject.Find(name);
	}

	public static T Get<T>(string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}

	public static string Text(string name) {
		return Get<TextMesh>(name).text;
	}

	static string Output(Action action) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try {
			action();
		} finally {
			Console.SetOut(console);
		}
		return output.ToString();
	}
}
