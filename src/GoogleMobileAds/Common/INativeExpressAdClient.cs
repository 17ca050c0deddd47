using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Same shape as the banner contract but for native express views. Size and either a preset
    /// position or explicit x and y are fixed when the view is created.
    /// </summary>
    internal interface INativeExpressAdClient
    {
        // Invoked when an ad is received.
        event EventHandler<EventArgs> OnAdLoaded;

        // Invoked when an ad request failed.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Invoked when an ad opened an overlay that covers the screen.
        event EventHandler<EventArgs> OnAdOpening;

        // Invoked when the user is about to return to the application after clicking on an ad.
        event EventHandler<EventArgs> OnAdClosed;

        // Invoked when the ad click caused the user to leave the application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Create a GoogleMobileAds native express ad view.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

        // Create a GoogleMobileAds native express ad view at the specified position.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);

        // Creates a new ad request.
        void LoadAd(AdRequest request);

        // Shows the ad, if it's loaded.
        void ShowNativeExpressAdView();

        // Hides the ad from view.
        void HideNativeExpressAdView();

        // Destroy the native express ad.
        void DestroyNativeExpressAdView();
    }
}
