// Stand-in for Google Mobile Ads (GoogleMobileAds.Api.RewardBasedVideoAd and Reward), shaped
// like the real API of that era: no network, no video. LoadAd makes it loaded after it has returned
// (with the engine's timers), as the real load ends later, and raises OnAdLoaded; Show, after a load,
// counts the show and raises OnAdRewarded with Reward (Amount 100), then needs a new LoadAd.
using System;

namespace GoogleMobileAds.Api
{
    public class Reward : EventArgs
    {
        public double Amount;
    }

    public class RewardBasedVideoAd
    {
        private static RewardBasedVideoAd instance = new RewardBasedVideoAd();

        public static RewardBasedVideoAd Instance
        {
            get { return instance; }
        }

        // Number of rewarded ads shown since start (or since Reset).
        public static int ShowCount;

        // For Engine.Reset (a fresh player): a fresh instance (no handlers, not loaded) and ShowCount 0.
        public static void Reset()
        {
            instance = new RewardBasedVideoAd();
            ShowCount = 0;
        }

        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdLoaded;

        private bool loaded;

        /// <summary>
        /// The request and ad unit id are ignored here, while the real ad loads an ad for that
        /// unit.
        /// </summary>
        public void LoadAd(AdRequest request, string adUnitId)
        {
            UnityEngine.Host.Engine.Deferred(() =>
            {
                loaded = true;
                EventHandler<EventArgs> handler = OnAdLoaded;
                if (handler != null)
                    handler(this, EventArgs.Empty);
            });
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            ShowCount++;
            EventHandler<Reward> handler = OnAdRewarded;
            if (handler != null)
                handler(this, new Reward { Amount = 100 });
        }
    }
}
