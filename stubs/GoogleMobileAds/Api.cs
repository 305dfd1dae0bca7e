// Stand-in for the Google Mobile Ads SDK types that src/GoogleMobileAds/Common names in its client
// interfaces; nothing calls their members, so they are empty.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class AdSize
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
