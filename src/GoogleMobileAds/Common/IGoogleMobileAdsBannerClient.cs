namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    // The interface GMA.dll exposes that allows the SDK to communicate with the
    // native iOS/Android library. This class will be used on iOS/Android only.
    internal interface IGoogleMobileAdsBannerClient
    {
        // CreateBannerView creates a banner view and load the specified ad.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Load a Banner ad.
        void LoadAd(AdRequest request);

        // Shows the ad.
        void ShowBannerView();

        // Hides the Ad.
        void HideBannerView();

        // Destroys the Ad.
        void DestroyBannerView();
    }
}
