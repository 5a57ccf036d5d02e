using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    // An ad loader client is responsible for loading custom native ads
    // and interacting with the native ad SDK.
    public interface IAdLoaderClient
    {
        // This callback is invoked when an custom native ad is loaded.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // This callback is invoked if an ad request failed.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Loads an ad for the given request.
        void LoadAd(AdRequest request);
    }
}
