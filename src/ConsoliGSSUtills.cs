using UnityEngine;

/// <summary>
/// The game's ad calls, handed on to ConsoliAds. Once ads are removed by purchase (kept in
/// PlayerPrefs), banners and interstitials are no longer shown; rewarded videos and the exit ad
/// stay.
/// </summary>
public class ConsoliGSSUtills
{
    public static void showBanner()
    {
        if (PlayerPrefs.GetInt("AdsRemoved", 0) == 0)
        {
            ConsoliAds.Instance.ShowBanner();
        }
    }

    /// <summary>
    /// The number is the scene asking: 1 menu, 2 level end, 3 pause.
    /// </summary>
    public static void showAd(int scene)
    {
        if (PlayerPrefs.GetInt("AdsRemoved", 0) == 0)
        {
            ConsoliAds.Instance.ShowInterstitial(scene);
        }
    }

    public static void showRewardedVideo()
    {
        ConsoliAds.Instance.ShowRewardedVideo();
    }

    public static void showExitAd()
    {
        ConsoliAds.Instance.ShowExitAd();
    }

    public static void removeAds()
    {
        PlayerPrefs.SetInt("AdsRemoved", 1);
        ConsoliAds.Instance.HideBanner();
    }

    public static void logScreen(string screen)
    {
        ConsoliAds.Instance.LogScreen(screen);
    }
}
