// Stand-in for two classes of the Google Mobile Ads plugin. The plugin's interfaces in src/ name
// them and nothing calls them, so they have no members. No ads client is written.
namespace GoogleMobileAds.Api
{
    public class AdSize
    {
    }

    public class AdRequest
    {
    }
}
