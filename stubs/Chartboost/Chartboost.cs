// Stand-in for the Chartboost SDK (no ad network): an interstitial cached at a location is ready until shown.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK {
	public class CBLocation {
		static Dictionary<string, CBLocation> locations = new Dictionary<string, CBLocation> ();
		string name;

		public static CBLocation locationFromName (string name) {
			if (!locations.ContainsKey (name))
				locations[name] = new CBLocation { name = name };
			return locations[name];
		}

		public override string ToString () {
			return name;
		}
	}

	public static class Chartboost {
		static HashSet<CBLocation> cached = new HashSet<CBLocation> ();

		public static void cacheInterstitial (CBLocation location) {
			// Caching here makes the interstitial ready at once; the real SDK fetches it over the
			// network first.
			cached.Add (location);
			Debug.Log ("Chartboost: interstitial cached at " + location);
		}

		public static bool hasInterstitial (CBLocation location) {
			return cached.Contains (location);
		}

		public static void showInterstitial (CBLocation location) {
			if (cached.Remove (location))
				Debug.Log ("Chartboost: interstitial shown at " + location);
		}
	}
}
