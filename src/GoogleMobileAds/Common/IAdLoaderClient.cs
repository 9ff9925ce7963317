/*
 * Ad loader contract: LoadAd takes an AdRequest, and results arrive via the failed or
 * custom-native-loaded events.
 */
namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    public interface IAdLoaderClient
    {
        // Client events
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Client methods.
        void LoadAd(AdRequest request);
    }
}
