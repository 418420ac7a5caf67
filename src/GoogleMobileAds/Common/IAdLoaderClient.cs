/*
 * Ad loader contract: LoadAd takes an AdRequest, and outcomes arrive through the failure event or
 * the custom-template-loaded event.
 */
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    public interface IAdLoaderClient
    {
        event System.EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event System.EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        void LoadAd(AdRequest request);
    }
}
