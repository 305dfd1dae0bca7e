using System;
using UnityEngine;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Same lifecycle as the banner client for native express views: create with unit id, size and
    /// position, then load, show or hide, and destroy. Load results come only through the events.
    /// </summary>
    internal interface INativeExpressAdClient
    {
        // Ad event fired when an ad has finished loading.
        event EventHandler<EventArgs> OnAdLoaded;

        // Ad event fired when an ad has failed to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Ad event fired when the ad is displayed an is clicked.
        event EventHandler<EventArgs> OnAdOpening;

        // Ad event fired when the ad is closed.
        event EventHandler<EventArgs> OnAdClosed;

        // Ad event fired when the ad click caused the user to leave the
        // application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates the banner view.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize,
            AdPosition position);

        // Loads the ad.
        void LoadAd(AdRequest request);

        // Shows the ad.
        void ShowNativeExpressAdView();

        // Hides the ad.
        void HideNativeExpressAdView();

        // Destroys the banner view.
        void DestroyNativeExpressAdView();
    }
}
