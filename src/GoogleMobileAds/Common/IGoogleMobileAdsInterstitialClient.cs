using UnityEngine;

using GoogleMobileAds;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Defines interface for interstitial ad client.
    internal interface IGoogleMobileAdsInterstitialClient
    {
        // Creates an interstitial ad.
        void CreateInterstitialAd(string adUnitId);

        // Loads a Google ad.
        void LoadAd(AdRequest request);

        // Gets a bool value that determines whether an interstitial is available to show.
        bool IsLoaded();

        // Shows the interstitial on the screen.
        void ShowInterstitial();

        // Destroys the interstitial.
        void DestroyInterstitial();
    }
}
