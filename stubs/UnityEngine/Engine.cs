// Stand-in for the Unity engine's player loop, input, screen, time, GUI and application (no rendering).
// A host plays the engine's part: it sets the screen and the next frame's input, then runs frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static List<GameObject> objects = new List<GameObject> ();

		// Back to a new engine: no objects, no input, no saved preferences, time at its normal pace.
		public static void Reset () {
			objects.Clear ();
			Input.touches = new Touch[0];
			Input.key = null;
			GUI.click = null;
			GUI.drawn.Clear ();
			Time.timeScale = 1;
			PlayerPrefs.values.Clear ();
			Application.loadedLevelName = null;
			Application.isQuit = false;
		}

		// One frame: Awake on objects first active, Start before a script's first Update, Update, then OnGUI.
		public static void Frame (float length) {
			Time.deltaTime = length * Time.timeScale;
			GUI.drawn.Clear ();
			foreach (string method in new[] { "Awake", "Start", "Update", "OnGUI" })
				foreach (GameObject o in objects.ToArray ())
					foreach (MonoBehaviour script in o.components.OfType<MonoBehaviour> ().ToArray ())
						if (o.activeSelf && objects.Contains (o) && Due (script, method))
							Call (script, method, null);
			// A finger stays down until its touch has ended or been canceled.
			Input.touches = Array.FindAll (Input.touches, t => t.phase < TouchPhase.Ended);
			for (int i = 0; i < Input.touches.Length; i++)
				Input.touches[i].phase = TouchPhase.Stationary;
			Input.key = null;
			GUI.click = null;
		}

		static bool Due (MonoBehaviour script, string method) {
			if (method == "Awake")
				return !script.awoken && (script.awoken = true);
			if (!script.enabled)
				return false;
			if (method == "Start")
				return !script.started && (script.started = true);
			return script.started;
		}

		// An exception from a script is logged and the frame goes on.
		internal static void Call (object target, string method, object value) {
			MethodInfo info = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info == null)
				return;
			try {
				info.Invoke (target, info.GetParameters ().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Debug.LogError (e.InnerException);
			}
		}
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime;
	}

	public static class Screen {
		public static int width = 1280, height = 720;
		public static float dpi;
	}

	public enum KeyCode { Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		public static KeyCode? key;
		public static Touch[] touches = new Touch[0];

		public static int touchCount {
			get { return touches.Length; }
		}

		public static bool GetKeyDown (KeyCode code) {
			return key == code;
		}
	}

	public static class GUI {
		public static GUISkin skin;
		// The click of this frame in GUI coordinates, and what OnGUI drew in the last frame.
		public static Vector2? click;
		public static List<string> drawn = new List<string> ();

		public static void Box (Rect position, string text) {
			drawn.Add ("Box " + position + " \"" + text + "\"");
		}

		public static bool Button (Rect position, string text) {
			drawn.Add ("Button " + position + " \"" + text + "\"");
			return click.HasValue && position.Contains (click.Value);
		}
	}

	public static class Application {
		public static string loadedLevelName;
		public static bool isQuit;
		// Builds a scene's objects; set by the host, since scenes come from the editor.
		public static Action<string> sceneLoader;

		public static void LoadLevel (string name) {
			Engine.objects.Clear ();
			GUI.drawn.Clear ();
			loadedLevelName = name;
			sceneLoader (name);
		}

		public static void Quit () {
			isQuit = true;
			Debug.Log ("Application quits");
		}

		public static void OpenURL (string url) {
			Debug.Log ("Opening " + url);
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		internal static Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key) {
			return values.TryGetValue (key, out object value) ? (int)value : 0;
		}

		public static void SetInt (string key, int value) {
			values[key] = value;
		}

		public static float GetFloat (string key) {
			return values.TryGetValue (key, out object value) ? (float)value : 0;
		}

		public static void SetFloat (string key, float value) {
			values[key] = value;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}

		public static void LogError (object message) {
			Console.WriteLine ("Error: " + message);
		}
	}
}
