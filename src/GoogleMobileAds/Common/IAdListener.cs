/*
 * Declares the callbacks an ad implementation raises as an ad loads, fails with a message, opens,
 * closes or leaves the app.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GoogleMobileAds.Common
{
    // Ad callback event interface
    internal interface IAdListener
    {
        void FireAdLoaded();
        void FireAdFailedToLoad(string message);
        void FireAdOpened();
        void FireAdClosing();
        void FireAdClosed();
        void FireAdLeftApplication();
    }
}
