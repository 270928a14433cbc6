/*
 * Contract for starting the mobile ads SDK with an app identifier.
 */
namespace GoogleMobileAds.Common
{
    public interface IMobileAdsClient
    {
        void Initialize(string appId);
    }
}
