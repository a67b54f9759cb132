using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using System;

namespace GoogleMobileAds.Common
{
    // Defines a banner interface for calling native methods.
    public interface INativeExpressAdClient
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

        // Creates a banner ad with the specified position.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

        // Creates a banner ad with the specified position.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);

        // Loads a banner ad using the specified request.
        void LoadAd(AdRequest request);

        // Shows the banner ad.
        void ShowNativeExpressAdView();

        // Hides the banner ad.
        void HideNativeExpressAdView();

        // Destroys the banner ad.
        void DestroyNativeExpressAdView();
    }
}
