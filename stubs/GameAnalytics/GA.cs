// Stand-in for GameAnalytics: design events are reported to the log.
using UnityEngine;

public static class GA {
	public static class API {
		public static class Design {
			public static void NewEvent (string eventName, float value) {
				Debug.Log ("GameAnalytics: " + eventName + " " + value);
			}
		}
	}
}
