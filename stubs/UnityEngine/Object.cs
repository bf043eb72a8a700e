// Stand-in for the Unity engine (not the engine): objects, components and behaviours, with only
// the members the scripts call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {

		public string name;

		// Marks the object, or the object a component sits on, to survive scene loads.
		public static void DontDestroyOnLoad(Object target) {
			var kept = target as GameObject ?? ((Component) target).gameObject;
			kept.kept = true;
		}

	}

	public class GameObject : Object {

		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public bool activeSelf { get; private set; } = true;

		public void SetActive(bool value) {
			activeSelf = value;
		}

		// Awake runs at once, as the engine does for a component added to an active object.
		public T AddComponent<T>() where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			Engine.Call(component, "Awake");
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return (T) GetComponent(typeof(T));
		}

		public Component GetComponent(Type type) {
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public static GameObject Find(string name) {
			return all.FirstOrDefault(o => o.activeSelf && o.name == name);
		}

		public void SendMessage(string methodName, object value) {
			foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
				Engine.Call(behaviour, methodName, value);
		}

	}

	public class Component : Object {

		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(Type type) {
			return gameObject.GetComponent(type);
		}

	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
	}

	public class Transform : Component {
		public Vector3 position;
	}

	[Flags]
	public enum RigidbodyConstraints { None = 0, FreezePosition = 1, FreezeRotation = 2 }

	public class Rigidbody : Component {
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
	}

	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
	}

	public class Collision {
	}

	public class Camera : Behaviour {

		// A perspective camera with a 60 degree vertical view, looking along +z: the screen point's
		// z is its depth ahead of the camera.
		public Vector3 ScreenToWorldPoint(Vector3 position) {
			float halfHeight = position.z * (float) Math.Tan(Math.PI / 6);
			float x = (position.x / Screen.width * 2 - 1) * halfHeight * Screen.width / Screen.height;
			float y = (position.y / Screen.height * 2 - 1) * halfHeight;
			return transform.position + new Vector3(x, y, position.z);
		}

	}

	public class AudioSource : Behaviour {

		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
		}

		public void Stop() {
			isPlaying = false;
		}

	}

	public class GUITexture : Behaviour {
		public Color color;
	}

}
