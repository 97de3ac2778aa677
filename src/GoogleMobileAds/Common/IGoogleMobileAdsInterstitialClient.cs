namespace GoogleMobileAds.Common
{
    // The Google mobile ads interstitial client interface.
    internal interface IGoogleMobileAdsInterstitialClient
    {
        // Creates an interstitial ad.
        void CreateInterstitialAd(string adUnitId);

        // Loads a new ad.
        void LoadAd(Api.AdRequest request);

        // Returns whether an ad has loaded.
        bool IsLoaded();

        // Shows an ad on the screen.
        void ShowInterstitial();

        // Destroys an interstitial ad.
        void DestroyInterstitial();
    }
}
