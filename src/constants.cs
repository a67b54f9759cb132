public enum AdNetworkQueueType  {
    RoundRobin = 1,
    /// <summary>
    /// Priority gets 2 by implicit increment after RoundRobin.
    /// </summary>
    Priority
}


public enum AdNetworkTypeBanner  {

    ADMOBBANNER = 28

}


/// <summary>
/// Sizes are numbered 1 to 5 in this order; inserting a member shifts later values.
/// </summary>
public enum AdmobBannerSize  {Banner = 1,MediumRectangle,IABBanner,Leaderboard,SmartBanner, }

public enum Analytics {NoAnalytics = 0,
    Google = 16,
    Flurry = 17
}
public enum NativeAds  {
    ADMOBNATIVEAD = 27
}
public enum CAAnalytics {
    FireBaseAnalytics = 1,GoogleAnalytics,FlurryAnalytics
}
