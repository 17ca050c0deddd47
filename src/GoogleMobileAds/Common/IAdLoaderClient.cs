using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Interface representing an ad loader. An ad loader can load specified ad formats.
    internal interface IAdLoaderClient
    {
        // Invoked when an ad request failed.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Event handler that gets called when a native custom template ad has loaded.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Creates a new ad request, which can be represented as a `AdRequest` object.
        void LoadAd(AdRequest request);
    }
}
