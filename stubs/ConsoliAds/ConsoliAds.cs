// Stand-in for the ConsoliAds ad mediation SDK, not the SDK: there is no ad network here, so it
// prints each ad it is asked to show, and a rewarded video counts as watched at once.
using System;
using UnityEngine;

public class ConsoliAds : MonoBehaviour
{
    public static ConsoliAds Instance;
    public static event Action onRewardedVideoAdShownEvent;
    public string productName, rateUsURL, moreFunURL;

    void Awake()
    {
        // The first object serves every later scene; a copy brought by a later scene goes.
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public string RateUsURL() => rateUsURL;

    public string MoreFunURL() => moreFunURL;

    public void LogScreen(string screen) => Engine.Print("[ads] screen " + screen);

    public void ShowBanner() => Engine.Print("[ads] banner shown");

    public void HideBanner() => Engine.Print("[ads] banner hidden");

    public void ShowInterstitial(int scene) => Engine.Print("[ads] interstitial " + scene);

    public void ShowExitAd() => Engine.Print("[ads] exit ad");

    public void ShowRewardedVideo()
    {
        Engine.Print("[ads] rewarded video watched");
        onRewardedVideoAdShownEvent?.Invoke();
    }
}
