// Stand-in for the Unity engine (not the engine): the player's own loop, which the start and the
// tests drive: the build list, frames, clicks, physics contacts and what the GUI drew.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	// One Label, Button or group box of the last GUI pass, in screen pixels.
	public record Drawn(string kind, Rect rect, string text, GUIStyle style);

	public static class Engine {

		internal static readonly List<(string name, Action build)> scenes = new List<(string name, Action build)>();
		public static readonly List<Drawn> drawn = new List<Drawn>();

		// A scene's index is its place in the build list.
		public static void AddScene(string name, Action build) {
			scenes.Add((name, build));
		}

		public static void Frame() {
			Each(behaviour => {
				if (!behaviour.started) {
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			});
			if (Time.timeScale > 0) {
				Each(behaviour => Call(behaviour, "FixedUpdate"));
				foreach (var body in GameObject.all.Where(o => o.activeSelf).Select(o => o.GetComponent<Rigidbody>()).Where(body => body != null))
					if ((body.constraints & RigidbodyConstraints.FreezePosition) == 0)
						body.transform.position += body.velocity * Time.fixedDeltaTime;
			}
			Each(behaviour => Call(behaviour, "Update"));
			drawn.Clear();
			Each(behaviour => Call(behaviour, "OnGUI"));
			GUI.click = null;
			if (Application.requested is int index) {
				Application.requested = null;
				GameObject.all.RemoveAll(o => !o.kept);
				Application.loadedLevel = index;
				Application.loadedLevelName = scenes[index].name;
				scenes[index].build();
			}
		}

		// A click for the next GUI pass, in GUI pixels from the top left.
		public static void Click(float x, float y) {
			GUI.click = new Vector2(x, y);
		}

		public static void Touch(GameObject body, GameObject other) {
			Collider mine = body.GetComponent<Collider>(), theirs = other.GetComponent<Collider>();
			if (!mine.enabled || !theirs.enabled)
				return;
			if (mine.isTrigger || theirs.isTrigger)
				body.SendMessage("OnTriggerEnter", theirs);
			else
				body.SendMessage("OnCollisionEnter", new Collision());
		}

		public static void Reset() {
			GameObject.all.Clear();
			scenes.Clear();
			drawn.Clear();
			PlayerPrefs.DeleteAll();
			Time.timeScale = 1;
			Application.requested = null;
			GUI.click = null;
		}

		// Active objects and enabled behaviours only, checked again before each call.
		static void Each(Action<MonoBehaviour> call) {
			foreach (var o in GameObject.all.ToList())
				foreach (var behaviour in o.components.OfType<MonoBehaviour>().ToList())
					if (o.activeSelf && behaviour.enabled)
						call(behaviour);
		}

		internal static void Call(object target, string method, params object[] args) {
			var found = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (found != null)
				found.Invoke(target, found.GetParameters().Length == 0 ? null : args);
		}

	}

}
