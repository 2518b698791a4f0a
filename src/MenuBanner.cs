/*
 * Keeps an AdMob top banner loaded but hidden, and shows or hides it whenever the static showMe
 * flag changes, so Menu can toggle it through any MenuBanner instance's ShowMe property.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class MenuBanner : MonoBehaviour {

	static bool showMe = false;

	bool showMeCheck;

	private InterstitialAd interstitial;
	private AdRequest request;
	private AdRequest request2;
	private BannerView bannerView;

	public bool ShowMe{
		set{showMe = value;}
		get{return showMe;}
	}

	// Use this for initialization
	void Start () {
		showMe = false;
		showMeCheck = false;
		bannerView = new BannerView("YOUR_ADMOB_BANNER_ID", AdSize.Banner,AdPosition.Top);
		request2 = new AdRequest.Builder().Build();
		bannerView.LoadAd(request2);
		bannerView.Hide();


	}

	void OnDestroy () {
		bannerView.Destroy();
	}
	
	// Update is called once per frame
	void Update () {
		// Show or Hide is called only when showMe differs from showMeCheck, so the banner is not
		// toggled every frame.
		if(showMe != showMeCheck){
			showMeCheck = showMe;
			if(showMe){
				bannerView.Show();
			}else{
				bannerView.Hide();
			}
		}
	}
}
