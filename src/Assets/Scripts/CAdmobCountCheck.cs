/*
 * Keeps one shared interstitial ad alive across scenes. Start loads the first ad and marks the
 * object to survive scene loads, and static calls either show the ad or request a replacement. Ads
 * are suppressed once ADREMOVE reads YES.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class CAdmobCountCheck : MonoBehaviour
{
    public static int AdsClearCount;
    public static int AdsClickCount;

    public static bool _IsRemove;
    public static InterstitialAd InterstitialAds;
    // Start is called before the first frame update
    void Start()
    {
        UpdateInterestialAds();
        DontDestroyOnLoad(this.gameObject);
    }
    private void Update()
    {
        // Polled every frame; _IsRemove is only ever set to true here and is never cleared.
        if (PlayerPrefs.GetString("ADREMOVE") == "YES")
        {
            _IsRemove = true;
        }
    }
    public static void ShowInterestialAds()
    {
        if (InterstitialAds.IsLoaded() && !_IsRemove)
        {
            InterstitialAds.Show();
        }
        
    }
    public static void UpdateInterestialAds() 
    {
        InterstitialAds = new InterstitialAd("YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID");
        AdRequest request = new AdRequest.Builder().AddTestDevice("SIMULATOR").AddTestDevice(SystemInfo.deviceUniqueIdentifier).Build();
        InterstitialAds.LoadAd(request);
    
    }
}
