using UnityEngine;

using GoogleMobileAds;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Defines interface for a Banner View client.
    internal interface IGoogleMobileAdsBannerClient
    {
        // Creates a Banner view.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads a Google ad.
        void LoadAd(AdRequest request);

        // Shows the banner view on the screen.
        void ShowBannerView();

        // Hides the banner view from the screen.
        void HideBannerView();

        // Destroys a banner view.
        void DestroyBannerView();
    }
}
