namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    // The interface GMA.dll exposes that allows the SDK to communicate with the
    // native iOS/Android library. This class will be used on iOS/Android only.
    internal interface IGoogleMobileAdsInterstitialClient
    {
        // Create an interstitial ad with the specified ad unit id.
        void CreateInterstitialAd(string adUnitId);

        // Load an interstitial ad.
        void LoadAd(AdRequest request);

        // Checks to see if the interstitial ad is loaded.
        bool IsLoaded();

        // Shows the interstitial ad.
        void ShowInterstitial();

        // Destroys the interstitial ad.
        void DestroyInterstitial();
    }
}
