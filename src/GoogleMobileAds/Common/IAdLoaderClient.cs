using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using System;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// LoadAd returns nothing; the result arrives through OnCustomNativeTemplateAdLoaded or
    /// OnAdFailedToLoad.
    /// </summary>
    public interface IAdLoaderClient
    {
        // Event fired when an ad fails to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Event fired when a custom native template ad is loaded.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Loads a native ad with the specified request.
        void LoadAd(AdRequest request);
    }
}
