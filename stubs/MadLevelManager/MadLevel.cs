// Stand-in for Mad Level Manager: the current level, level loading and the level profile, kept in PlayerPrefs.
using System;
using UnityEngine;

namespace MadLevelManager {
	public static class MadLevel {
		public static string currentLevelName;
		// The level names in play order, from the level configuration; set by the host.
		public static string[] levelNames = new string[0];

		public static void LoadLevelByName (string levelName) {
			Debug.Log ("MadLevel: loading level " + levelName);
			currentLevelName = levelName;
			Application.LoadLevel (levelName);
		}
	}

	public static class MadLevelProfile {
		public static float GetLevelFloat (string levelName, string property) {
			return PlayerPrefs.GetFloat (levelName + "/" + property);
		}

		public static void SetLevelFloat (string levelName, string property, float value) {
			Debug.Log ("MadLevel: " + levelName + " " + property + " = " + value);
			PlayerPrefs.SetFloat (levelName + "/" + property, value);
		}

		public static void SetCompleted (string levelName, bool completed) {
			Debug.Log ("MadLevel: " + levelName + " completed = " + completed);
			PlayerPrefs.SetInt (levelName + "/completed", completed ? 1 : 0);
		}

		// A level is locked until the one before it has been completed; the first never is.
		public static bool IsLocked (string levelName) {
			int index = Array.IndexOf (MadLevel.levelNames, levelName);
			return index > 0 && PlayerPrefs.GetInt (MadLevel.levelNames[index - 1] + "/completed") != 1;
		}
	}
}
