using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Interstitial contract: create with an ad unit id, LoadAd, check IsLoaded before
    /// ShowInterstitial, then DestroyInterstitial when finished.
    /// </summary>
    internal interface IInterstitialClient
    {
        // Invoked when an ad is received.
        event EventHandler<EventArgs> OnAdLoaded;

        // Invoked when an ad request failed.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Invoked when an ad opened a full screen overlay.
        event EventHandler<EventArgs> OnAdOpening;

        // Invoked when the user is about to return to the application after closing an ad.
        event EventHandler<EventArgs> OnAdClosed;

        // Invoked when the ad click caused the user to leave the application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates an interstitial with the specified ad unit Id.
        void CreateInterstitialAd(string adUnitId);

        // Creates a new ad request.
        void LoadAd(AdRequest request);

        // Tells if an interstitial is ready to be shown.
        bool IsLoaded();

        // Shows the interstitial.
        void ShowInterstitial();

        // Destroys an interstitial.
        void DestroyInterstitial();
    }
}
