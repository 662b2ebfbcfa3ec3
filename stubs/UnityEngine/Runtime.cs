// Stand-in for Unity's runtime services (UnityEngine): time, input, the application and PlayerPrefs.
// The example sets keys, axes and the platform, and loads the scene that LoadLevel asks for.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum KeyCode {
		Escape,
		LeftShift,
		LeftControl
	}

	public enum RuntimePlatform {
		LinuxPlayer,
		Android
	}

	public static class Time {
		public static float timeScale = 1;
		/// <summary>A frame is 0.02 s of game time, scaled.</summary>
		public static float deltaTime { get { return 0.02f * timeScale; } }
	}

	/// <summary>
	/// A key is down for one frame; an axis holds its value until set again.
	/// </summary>
	public static class Input {
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		/// <summary>Not Unity's API: the key goes down on the next frame.</summary>
		public static void PressKey(KeyCode key) {
			pressed.Add(key);
		}

		/// <summary>Not Unity's API: holds an axis at a value.</summary>
		public static void SetAxis(string axisName, float value) {
			axes[axisName] = value;
		}

		public static bool GetKeyDown(KeyCode key) {
			return down.Contains(key);
		}

		public static float GetAxis(string axisName) {
			return axes.TryGetValue(axisName, out float value) ? value : 0;
		}

		public static bool GetButton(string buttonName) {
			return GetAxis(buttonName) != 0;
		}

		internal static void BeginFrame() {
			down.UnionWith(pressed);
			pressed.Clear();
		}

		internal static void EndFrame() {
			down.Clear();
		}
	}

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		/// <summary>Not Unity's API: the scene asked for, which the example loads after the frame.</summary>
		public static int levelToLoad = -1;
		/// <summary>Not Unity's API: set once Quit is called, which ends the run.</summary>
		public static bool quitting;

		public static void LoadLevel(int index) {
			levelToLoad = index;
		}

		public static void Quit() {
			Console.WriteLine("Application.Quit");
			quitting = true;
		}

		public static void OpenURL(string url) {
			Console.WriteLine("OpenURL " + url);
		}
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs {
		public static readonly SortedDictionary<string, int> ints = new SortedDictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) {
			return ints.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) {
			ints[key] = value;
		}
	}
}
