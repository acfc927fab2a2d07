// Stand-in for Google Mobile Ads (GoogleMobileAds.Api.InterstitialAd): no network, no ad.
// LoadAd makes it loaded; Show records that it showed.
namespace GoogleMobileAds.Api
{
    public class InterstitialAd
    {
        // Number of interstitials shown since start (a test may read or reset it).
        public static int ShowCount;

        private bool loaded;

        public InterstitialAd(string unitId)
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
            if (!loaded) return;
            ShowCount++;
        }
    }
}
