/*
 * Declares an empty MonoBehaviour that imports the Google Mobile Ads namespaces.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
public class TestAd : MonoBehaviour {
	
}
