// The example host: it plays the engine's part on the stand-ins of stubs/. It builds the game's scenes
// in code, wired as the editor would, and feeds them frames and the commands typed on standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using MadLevelManager;
using UnityEngine;

public static class Play {
	/// <summary>
	/// The player's collider from the last level built; the finish command sends it to the finish
	/// object's OnTriggerEnter.
	/// </summary>
	static Collider player;

	static void Main (string[] args) {
		// Arguments are the scene, width, height and dpi in that order; missing ones fall back to
		// Level 1, 1280 by 720 and dpi 0.
		Start (args.Length > 0 ? args[0] : "Level 1", args.Length > 2 ? int.Parse (args[1]) : 1280,
			args.Length > 2 ? int.Parse (args[2]) : 720, args.Length > 3 ? float.Parse (args[3]) : 0);
		Show ();
		string line;
		// Reads commands until input ends or a script calls Application.Quit; a number that fails
		// to parse throws FormatException, which is reported as an unknown command, and the state
		// is shown after every line.
		while (!Application.isQuit && (line = Console.ReadLine ()) != null) {
			try {
				Do (line);
			} catch (FormatException) {
				Console.WriteLine ("Unknown command: " + line);
			}
			Show ();
		}
	}

	public static void Start (string scene, int width, int height, float dpi) {
		// Reset comes first so that objects, input, time scale and preferences from an earlier
		// start do not carry into this one.
		Engine.Reset ();
		Screen.width = width;
		Screen.height = height;
		Screen.dpi = dpi;
		// The order is play order: Load and Build treat these names as level scenes, and IsLocked
		// checks the name before.
		MadLevel.levelNames = new[] { "Level 1", "Level 2", "Level 3", "Level 4", "Level 5" };
		// Must be set before Load, because Application.LoadLevel builds the new scene by calling
		// sceneLoader.
		Application.sceneLoader = Build;
		Load (scene);
	}

	// A level is loaded through Mad Level Manager, as the level chooser does.
	static void Load (string scene) {
		// Other names, such as Training or LevelMenu, skip MadLevel, so currentLevelName keeps its
		// old value.
		if (MadLevel.levelNames.Contains (scene))
			MadLevel.LoadLevelByName (scene);
		else
			Application.LoadLevel (scene);
	}

	/// <summary>
	/// Commands that feed input or time run frames of 0.1 seconds; click, finish, home and load
	/// call scripts or load a scene at once, with no frame.
	/// </summary>
	public static void Do (string line) {
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length > 0 ? words[0] : "";
		KeyCode key;
		TouchPhase phase;
		if (command == "wait" && words.Length == 2) {
			// Seconds become tenths and are rounded: wait 3.5 runs 35 frames, and wait 0.04 runs
			// none.
			for (int frame = (int)Math.Round (float.Parse (words[1]) * 10); frame > 0; frame--)
				Engine.Frame (0.1f);
		} else if (command == "key" && words.Length == 2 && Enum.TryParse (words[1], out key)) {
			// The key counts as pressed for this one frame; Engine.Frame clears it afterwards.
			Input.key = key;
			Engine.Frame (0.1f);
		} else if (command == "touch" && words.Length == 5 && Enum.TryParse (words[2], out phase)) {
			// The touch replaces the one of the same finger, if that finger is down.
			Touch touch = new Touch { fingerId = int.Parse (words[1]), phase = phase, position = new Vector2 (float.Parse (words[3]), float.Parse (words[4])) };
			int index = Array.FindIndex (Input.touches, t => t.fingerId == touch.fingerId);
			if (index < 0)
				Input.touches = Input.touches.Append (touch).ToArray ();
			else
				Input.touches[index] = touch;
			// After this frame the touch turns Stationary, or is dropped if it ended or was
			// canceled.
			Engine.Frame (0.1f);
		} else if (command == "click" && (words.Length == 2 || words.Length == 3)) {
			// The message, OnClick unless a method is named, reaches the object's scripts at once;
			// Find sees only active objects.
			Find (words[1])?.SendMessage (words.Length == 3 ? words[2] : "OnClick");
		} else if (command == "gui" && words.Length == 3) {
			// The point is in GUI coordinates and is checked by each GUI.Button drawn in this
			// frame's OnGUI.
			GUI.click = new Vector2 (float.Parse (words[1]), float.Parse (words[2]));
			Engine.Frame (0.1f);
		} else if (command == "finish" && words.Length == 1) {
			Find ("Finish")?.SendMessage ("OnTriggerEnter", player);
		} else if (command == "home" && words.Length == 1) {
			// The copy keeps the loop valid if a script creates objects or loads a scene while
			// handling OnApplicationPause(true).
			foreach (GameObject o in Engine.objects.Where (o => o.activeSelf).ToArray ())
				o.SendMessage ("OnApplicationPause", true);
		} else if (command == "load" && words.Length > 1) {
			// Everything after the word load is the scene name, so "load Level 2" gives "Level 2"
			// with its space.
			Load (line.Trim ().Substring (4).Trim ());
		} else {
			Console.WriteLine ("Unknown command: " + line);
		}
	}

	static GameObject Find (string name) {
		GameObject found = GameObject.Find (name);
		if (found == null)
			Console.WriteLine ("Unknown object: " + name);
		return found;
	}

	// What a player would see.
	static void Show () {
		Console.WriteLine ("scene: " + Application.loadedLevelName + ", time scale: " + Time.timeScale);
		Console.WriteLine ("active: " + string.Join (", ", Engine.objects.Where (o => o.activeSelf).Select (o => o.name)));
		Console.WriteLine ("cameras: " + string.Join (", ", Active<Camera> ().Where (c => c.enabled).Select (c => c.gameObject.name)));
		foreach (string drawn in GUI.drawn)
			Console.WriteLine ("gui: " + drawn);
		foreach (UILabel label in Active<UILabel> ())
			Console.WriteLine ("label " + label.gameObject.name + ": " + label.text);
		foreach (iJoystick joystick in Active<iJoystick> ())
			Console.WriteLine ("joystick " + joystick.gameObject.name + ": " + joystick.position);
		Console.WriteLine ();
	}

	// The first T of each active object.
	static IEnumerable<T> Active<T> () where T : Component {
		return Engine.objects.Where (o => o.activeSelf).Select (o => o.GetComponent<T> ()).Where (c => c != null);
	}

	static T Add<T> (string name) where T : Component, new () {
		return new GameObject (name).AddComponent<T> ();
	}

	/// <summary>
	/// Called by Application.LoadLevel after it has cleared the objects; a name such as LevelChoose
	/// builds nothing.
	/// </summary>
	static void Build (string scene) {
		Console.WriteLine ("Scene " + scene);
		if (MadLevel.levelNames.Contains (scene))
			BuildLevel ();
		else if (scene == "Training")
			BuildTraining ();
		else if (scene == "LevelMenu")
			BuildLevelMenu ();
		else
			Console.WriteLine ("(not in this project: loaded empty)");
	}

	static void BuildLevel () {
		// The map, pause button and joysticks hold references to objects created here, and the
		// pause menu starts inactive.
		CamSwitch map = Add<CamSwitch> ("Map");
		map.mapShowTime = 3;
		map.mapCam = Add<Camera> ("MapCamera");
		map.playerCam = Add<Camera> ("PlayerCamera");
		map.TimerSkin = new GUISkin ();
		map.music = map.gameObject.AddComponent<AudioSource> ();
		player = Add<Collider> ("PlayerController");
		map.playerController = player.gameObject;
		foreach (string side in new[] { "Left", "Right" }) {
			iJoystick joystick = Add<iJoystick> (side + "Joystick");
			joystick.isLeft = side == "Left";
			// Both textures sit on the joystick's own object, so only these two fields tell them
			// apart.
			joystick.guiJoystickBackgroundTexture = joystick.gameObject.AddComponent<GUITexture> ();
			joystick.guiJoystickTexture = joystick.gameObject.AddComponent<GUITexture> ();
		}
		Add<UILabel> ("ResultTime");
		Add<UILabel> ("BestResultTime");
		Add<FinishButtonHandler> ("FinishMenu");
		Add<FinishScript> ("Finish").gameObject.AddComponent<Collider> ();
		newPause pause = Add<newPause> ("PauseButton");
		pause.uiPauseMenu = Add<goToMenuButton> ("PauseMenu").gameObject;
		pause.uiPauseMenu.SetActive (false);
		pause.map = map;
	}

	static void BuildTraining () {
		ButtonHandler start = Add<ButtonHandler> ("StartDialog");
		start.uiCamera = Add<Camera> ("UICamera");
		start.GUIGameObject = new GameObject ("GameGUI");
		TrainLevelCamSwitch map = Add<TrainLevelCamSwitch> ("Map");
		map.mapShowTime = 3;
		map.mapCam = Add<Camera> ("MapCamera");
		map.playerCam = Add<Camera> ("PlayerCamera");
		// The menu camera and the training menu start off; the tests expect them on once the map
		// preview ends.
		map.menuCam = Add<Camera> ("MenuCamera");
		map.menuCam.enabled = false;
		map.TimerSkin = new GUISkin ();
		ButtonHandler1 menu = Add<ButtonHandler1> ("TrainingMenu");
		menu.uiCamera = start.uiCamera;
		menu.playerCamera = map.playerCam;
		map.menuGame = menu.gameObject;
		map.menuGame.SetActive (false);
		Add<GuiScript> ("PauseGUI").customSkin = new GUISkin ();
	}

	static void BuildLevelMenu () {
		newPause pause = Add<newPause> ("UIRoot");
		pause.madLevelRoot = new GameObject ("LevelIcons");
		pause.uiExitMenu = new GameObject ("ExitDialog");
		pause.rateButton = new GameObject ("RateButton");
		pause.uiPauseMenu = new GameObject ("PauseMenu");
		// Only the level icons stay visible at the start; the three dialogs are hidden.
		pause.uiExitMenu.SetActive (false);
		pause.rateButton.SetActive (false);
		pause.uiPauseMenu.SetActive (false);
	}
}
