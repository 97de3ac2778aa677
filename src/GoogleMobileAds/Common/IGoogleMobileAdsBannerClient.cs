using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // The Google mobile ads banner client interface.
    internal interface IGoogleMobileAdsBannerClient
    {
        // Creates a BannerView.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads a new ad.
        void LoadAd(AdRequest request);

        // Shows the BannerView on the screen.
        void ShowBannerView();

        // Removes the BannerView from the screen.
        void HideBannerView();

        // Destroys the BannerView.
        void DestroyBannerView();
    }
}
