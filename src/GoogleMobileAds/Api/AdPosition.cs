namespace GoogleMobileAds.Api
{
    // Specifies the position of the banner.
    public enum AdPosition
    {
        // The value that represents top position.
        Top = 0,

        // The value that represents bottom position.
        Bottom,
    }
}
