using System;
using UnityEngine;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// LoadAd returns nothing. The ad or the failure arrives only through the two events.
    /// </summary>
    internal interface IAdLoaderClient
    {
        // Native ads callback fires when a native ad is received.
        event EventHandler<CustomNativeEventArgs>
        OnCustomNativeTemplateAdLoaded;

        // Ad Failed to load event fired when the native ad fails to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Load a Native ad with the following ad request.
        /// </summary>
        void LoadAd(AdRequest request);
    }
}
