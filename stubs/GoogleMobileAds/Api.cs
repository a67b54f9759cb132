// Stand-in for the Google Mobile Ads plug-in, not the plug-in: the types that its client
// interfaces in the scripts name. No job calls them; they let those files compile.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class AdSize
    {
    }

    public enum AdPosition
    {
        Top,
        Bottom
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
