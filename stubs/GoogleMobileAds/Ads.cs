// Stand-in for the Google Mobile Ads SDK (an ad service): banners, interstitials and rewarded
// videos load at once and print when shown; a rewarded video, once shown, raises its reward and
// closed events on the next frame, when it has been watched.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }

    public class CustomNativeEventArgs : EventArgs { }

    public class Reward : EventArgs { }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class BannerView
    {
        readonly AdPosition position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.position = position; }

        public void LoadAd(AdRequest request) { }

        public void Show() { Console.WriteLine("Ad: banner shown at " + position); }

        public void Hide() { Console.WriteLine("Ad: banner hidden"); }
    }

    public class InterstitialAd
    {
        bool loaded;

        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request) { loaded = true; }

        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            loaded = false;
            Console.WriteLine("Ad: interstitial shown");
        }
    }

    public class RewardBasedVideoAd
    {
        bool loaded;

        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();

        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;

        public void LoadAd(AdRequest request, string adUnitId) { loaded = true; }

        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            loaded = false;
            Console.WriteLine("Ad: rewarded video shown");
            UnityEngine.Engine.Defer(() =>
            {
                OnAdRewarded?.Invoke(this, new Reward());
                OnAdClosed?.Invoke(this, EventArgs.Empty);
            });
        }
    }
}
