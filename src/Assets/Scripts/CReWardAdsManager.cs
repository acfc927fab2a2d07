/*
 * Shows a rewarded video on request, at once if one is loaded or otherwise after the load event
 * fires. A completed view adds the reward amount to the GOLD pref and refreshes the shown gold.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class CReWardAdsManager : MonoBehaviour
{
    private RewardBasedVideoAd _RewardBasedVideo;

    /// <summary>
    /// 동영상 광고 보고 골드 받기
    /// </summary>
    public void LoadAD()
    {
        _RewardBasedVideo = RewardBasedVideoAd.Instance;

        //보상 이벤트 등록 (한번만)
        _RewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
        // Removing before adding leaves exactly one subscription however often LoadAD runs.
        _RewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;

        if (!_RewardBasedVideo.IsLoaded())
        {
            //로드가 끝나면 보여주기 (한번만)
            _RewardBasedVideo.OnAdLoaded -= HandleRewardBasedVideoLoaded;
            _RewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
            AdRequest request = new AdRequest.Builder().AddTestDevice("SIMULATOR").AddTestDevice(SystemInfo.deviceUniqueIdentifier).Build();
            _RewardBasedVideo.LoadAd(request, "YOUR_ADMOB_REWARDED_AD_UNIT_ID");
        }
        else
        {
            _RewardBasedVideo.Show();
        }
    }

    public void HandleRewardBasedVideoLoaded(object sender, System.EventArgs args)
    {
        // Unsubscribing here stops a later load from showing an ad by itself.
        _RewardBasedVideo.OnAdLoaded -= HandleRewardBasedVideoLoaded;
        _RewardBasedVideo.Show();
    }

    //동영상 다 보면 골드 지급
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        _RewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;

        // The amount is cast to int, dropping any fraction: 10.0 adds 10.
        PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + (int)args.Amount);
        GameObject.Find("DataManager").GetComponent<CUserInfoManager>().UpdateUserGold();
    }
}
