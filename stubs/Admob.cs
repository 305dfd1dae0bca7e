// Stand-in for the Admob ad service: no network and no real ads. Each call prints one line on
// standard output saying which ad it would show or hide.
using System;
using GoogleMobileAds.Api;
using UnityEngine;

public class Admob : MonoBehaviour
{
    public static Admob Instance;

    void Awake()
    {
        Instance = this;
    }

    public void ShowHideBanner()
    {
        Console.WriteLine("ad: request banner");
    }

    public void showNativeBanner(AdPosition position)
    {
        Console.WriteLine("ad: show native banner at " + position);
    }

    public void hideNativeBanner(AdPosition position)
    {
        Console.WriteLine("ad: hide native banner at " + position);
    }

    public void HideBannerAd()
    {
        Console.WriteLine("ad: hide banner");
    }

    public void ShowBannerAd()
    {
        Console.WriteLine("ad: show banner");
    }

    public void ShowInterstitialAd()
    {
        Console.WriteLine("ad: show interstitial");
    }
}
