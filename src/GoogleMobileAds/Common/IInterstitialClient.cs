using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using System;

namespace GoogleMobileAds.Common
{
    // Defines an interstitial interface for calling native methods.
    public interface IInterstitialClient
    {
        // Event fired when the ad is loaded.
        event EventHandler<EventArgs> OnAdLoaded;

        // Event fired when an ad fails to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Event fired when an ad opens an overlay that covers the screen.
        event EventHandler<EventArgs> OnAdOpening;

        // Event fired when the ad is closed.
        event EventHandler<EventArgs> OnAdClosed;

        // Event fired when the ad click caused the user to leave the application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates an interstitial ad.
        void CreateInterstitialAd(string adUnitId);

        // Loads a interstitial ad using the specified request.
        void LoadAd(AdRequest request);

        // Determines if the interstitial ad has been loaded.
        bool IsLoaded();

        // Shows the interstitial ad.
        void ShowInterstitial();

        // Destroys the interstitial ad.
        void DestroyInterstitial();
    }
}
