namespace GoogleMobileAds.Common
{
    // This interface is required to decide which methods are called on the event listener.
    // The methods and comments in this file mirror IOS delegate methods and comments.
    internal interface IAdListener
    {
        // Called when GADAdReceiver.loadAd() successfully receives an ad.
        void FireAdLoaded();

        // Called when an Ad fails to load.
        void FireAdFailedToLoad(string message);

        // Called when an Ad Opens.
        void FireAdOpened();

        // Called when Ad starts closing.
        void FireAdClosing();

        // Called when an Ad Closes.
        void FireAdClosed();

        // Called when Ad triggers an application to quit, e.g. when user taps on ad.
        void FireAdLeftApplication();
    }
}
