// Stand-in for the Google Mobile Ads SDK (not the SDK): nothing is fetched or shown; it keeps what it was asked for a run to read.
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class BannerView
    {
        /// <summary>Whether the last banner was asked to show rather than hide.</summary>
        public static bool shown;
        /// <summary>How many banners were made and not destroyed.</summary>
        public static int live;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            live++;
        }

        public void LoadAd(AdRequest request)
        {
        }

        public void Show()
        {
            shown = true;
        }

        public void Hide()
        {
            shown = false;
        }

        public void Destroy()
        {
            live--;
        }
    }

    public class InterstitialAd
    {
        /// <summary>How many interstitials were shown.</summary>
        public static int shown;
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            shown++;
        }
    }
}
