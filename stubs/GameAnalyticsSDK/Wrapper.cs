// Stand-in for the GameAnalytics SDK, not the SDK: its Wrapper namespace, which gameanalytics.cs
// imports. No job calls it.
namespace GameAnalyticsSDK.Wrapper
{
    static class GA_Wrapper
    {
    }
}
