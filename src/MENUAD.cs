/*
 * Shows at most one fullscreen ad per component instance, alternating between RevMob and an AdMob
 * interstitial each time a MENUAD starts, because Start flips the static showRevmob flag.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System.Collections.Generic;

public class MENUAD : MonoBehaviour {

	private InterstitialAd interstitial;
	private AdRequest request;

	bool showAd;

	const string PLATFORM_ANDROID = "Android";
	const string REVMOB_MENU_APPID_ANDROID = "YOUR_REVMOB_APP_ID";
	private static readonly Dictionary<string,string> REVMOB_APP_IDS = new Dictionary<string,string>()
	{
		{ PLATFORM_ANDROID, REVMOB_MENU_APPID_ANDROID},
	};

	static bool showRevmob = true;

	private RevMob revmob;
	void Awake()
	{
		revmob = RevMob.Start(REVMOB_APP_IDS, "AdMenu");

	}

	void Start(){
		// The flag starts true, so the first Start flips it to false and loads the AdMob
		// interstitial, and the next Start uses RevMob.
		showRevmob = !showRevmob;
		showAd = true;

		if(showRevmob){
			
		}
		else{
			interstitial = new InterstitialAd("YOUR_ADMOB_INTERSTITIAL_ID");
			request = new AdRequest.Builder().Build();
			interstitial.LoadAd(request);
		}
		
	}
	
	public void ShowTheAd(){
		if(showAd){

			if(showRevmob){

				revmob.ShowFullscreen();
				showAd = false;
			}

			else if(interstitial.IsLoaded()){
				interstitial.Show();
				showAd = false;


			}
		}
		
	}

}
