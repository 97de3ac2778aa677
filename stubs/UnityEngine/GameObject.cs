// Stand-in for the Unity engine's objects and components (no rendering): what the game's scripts call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class GameObject {
		public string name;
		public bool activeSelf = true;
		internal List<Component> components = new List<Component> ();

		// A new object belongs to the loaded scene.
		public GameObject (string name) {
			this.name = name;
			Engine.objects.Add (this);
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public static GameObject Find (string name) {
			return Engine.objects.Find (o => o.activeSelf && o.name == name);
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		// Calls the named method, public or not, on each of the object's scripts.
		public void SendMessage (string methodName, object value = null) {
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().ToArray ())
				Engine.Call (script, methodName, value);
		}
	}

	public class Component {
		public GameObject gameObject;
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
	}

	public class Camera : Behaviour {
	}

	public class AudioSource : Behaviour {
	}

	public class Collider : Component {
	}

	public class GUITexture : Behaviour {
		public Rect pixelInset;
	}

	public class GUISkin {
	}
}
