// Stand-in for the Unity engine (not the engine): time, screen, saved prefs and scene loading.
using System.Collections.Generic;

namespace UnityEngine {

	public static class Time {

		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1;

		// One frame is one fixed step, scaled.
		public static float deltaTime { get { return fixedDeltaTime * timeScale; } }

	}

	public static class Screen {

		public static int width, height;

		public static void SetResolution(int width, int height, bool fullscreen) {
			Screen.width = width;
			Screen.height = height;
		}

	}

	// Kept in memory for the life of the process.
	public static class PlayerPrefs {

		static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key) {
			return values.GetValueOrDefault(key);
		}

		public static void SetInt(string key, int value) {
			values[key] = value;
		}

		public static void DeleteAll() {
			values.Clear();
		}

	}

	// A load asked for takes effect at the end of the frame (Engine.Frame).
	public static class Application {

		internal static int? requested;

		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel(int index) {
			requested = index;
		}

		public static void LoadLevel(string name) {
			requested = Engine.scenes.FindIndex(scene => scene.name == name);
		}

	}

}
