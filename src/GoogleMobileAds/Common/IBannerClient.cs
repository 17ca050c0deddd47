using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Banner contract for each platform. A view is made with one of two overloads, a preset
    /// AdPosition or explicit x and y, then loaded, shown or hidden, and destroyed.
    /// </summary>
    internal interface IBannerClient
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

        // Create a GoogleMobileAds banner view.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Create a GoogleMobileAds banner view at the specified position.
        void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);

        // Creates a new ad request.
        void LoadAd(AdRequest request);

        // Shows the ad, if it's loaded.
        void ShowBannerView();

        // Hides the ad from view.
        void HideBannerView();

        // Destroy the banner ad.
        void DestroyBannerView();
    }
}
