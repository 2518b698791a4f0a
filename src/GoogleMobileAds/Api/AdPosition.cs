/*
 * Lists the two screen edges a banner ad can be anchored to.
 */
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top = 0,
        Bottom = 1,
    }
}
