// Stand-in ad client (no ad network): a request loads an ad at once, and a loaded interstitial stays
// loaded until shown.
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Common {
	internal class LocalAdClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient {
		string ad;
		bool loaded;

		public void CreateBannerView (string adUnitId, AdSize adSize, AdPosition position) {
			ad = "banner " + adUnitId + " " + adSize + " at " + position;
			Debug.Log ("AdMob: created " + ad);
		}

		public void CreateInterstitialAd (string adUnitId) {
			ad = "interstitial " + adUnitId;
			Debug.Log ("AdMob: created " + ad);
		}

		public void LoadAd (AdRequest request) {
			// Loading succeeds at once here, with no request sent; the plug-in loads
			// asynchronously and can fail.
			loaded = true;
			Debug.Log ("AdMob: loaded " + ad);
		}

		public bool IsLoaded () {
			return loaded;
		}

		public void ShowBannerView () {
			Debug.Log ("AdMob: shown " + ad);
		}

		public void HideBannerView () {
			Debug.Log ("AdMob: hidden " + ad);
		}

		public void ShowInterstitial () {
			if (loaded)
				Debug.Log ("AdMob: shown " + ad);
			loaded = false;
		}

		public void DestroyBannerView () {
			DestroyInterstitial ();
		}

		public void DestroyInterstitial () {
			loaded = false;
			Debug.Log ("AdMob: destroyed " + ad);
		}
	}
}
