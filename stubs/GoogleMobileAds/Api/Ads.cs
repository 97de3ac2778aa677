// Stand-in for the AdMob plug-in's API: each ad does its work through a client, here the local one.
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api {
	public class AdSize {
		public static readonly AdSize Banner = new AdSize (320, 50);
		int width, height;

		public AdSize (int width, int height) {
			this.width = width;
			this.height = height;
		}

		public override string ToString () {
			return width + "x" + height;
		}
	}

	public class AdRequest {
		public class Builder {
			public AdRequest Build () {
				return new AdRequest ();
			}
		}
	}

	public class BannerView {
		/// <summary>
		/// Every view gets the local client here; the plug-in picks an Android or iOS client by
		/// platform.
		/// </summary>
		IGoogleMobileAdsBannerClient client = new LocalAdClient ();

		public BannerView (string adUnitId, AdSize adSize, AdPosition position) {
			client.CreateBannerView (adUnitId, adSize, position);
		}

		public void LoadAd (AdRequest request) {
			client.LoadAd (request);
		}
	}

	public class InterstitialAd {
		IGoogleMobileAdsInterstitialClient client = new LocalAdClient ();

		public InterstitialAd (string adUnitId) {
			client.CreateInterstitialAd (adUnitId);
		}

		public void LoadAd (AdRequest request) {
			client.LoadAd (request);
		}

		public bool IsLoaded () {
			return client.IsLoaded ();
		}

		public void Show () {
			client.ShowInterstitial ();
		}
	}
}
