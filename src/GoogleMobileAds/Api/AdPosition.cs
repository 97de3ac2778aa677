/*
 * Banner placement that is passed to CreateBannerView when the banner is created: Top or Bottom.
 */
namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top = 0,
        Bottom = 1
    }
}
