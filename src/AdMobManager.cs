using System;
using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Loads and shows the banner, interstitial and rewarded video ads. Banners and interstitials are
/// not shown once "NoAds" is bought. The rewarded video pays coins (forcoin) or gives the fighter
/// back its health (forlives). Lives through scene loads.
/// </summary>
public class AdMobManager : MonoBehaviour
{
    public static AdMobManager _AdMobInstance;
    public static RewardBasedVideoAd rewardBasedVideo;
    public string bannerId, interstitialId, rewardedVideoId;
    public int coinReward;
    public bool forcoin, forlives;
    BannerView banner;
    InterstitialAd interstitial;

    void Awake()
    {
        _AdMobInstance = this;
        DontDestroyOnLoad(gameObject);
        banner = new BannerView(bannerId, AdSize.Banner, AdPosition.Bottom);
        banner.LoadAd(new AdRequest());
        interstitial = new InterstitialAd(interstitialId);
        interstitial.LoadAd(new AdRequest());
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        rewardBasedVideo.OnAdRewarded += HandleRewarded;
        rewardBasedVideo.OnAdClosed += HandleClosed;
        rewardBasedVideo.LoadAd(new AdRequest(), rewardedVideoId);
    }

    void OnDestroy()
    {
        rewardBasedVideo.OnAdRewarded -= HandleRewarded;
        rewardBasedVideo.OnAdClosed -= HandleClosed;
    }

    bool NoAds()
    {
        return PlayerPrefs.GetInt("NoAds") > 0;
    }

    public void showBannerAd()
    {
        if (!NoAds())
            banner.Show();
    }

    public void hideBannerAd()
    {
        banner.Hide();
    }

    public void showInterstitial()
    {
        if (NoAds() || !interstitial.IsLoaded())
            return;
        interstitial.Show();
        interstitial.LoadAd(new AdRequest());
    }

    public void showRewardVideo()
    {
        if (rewardBasedVideo.IsLoaded())
            rewardBasedVideo.Show();
    }

    void HandleRewarded(object sender, Reward args)
    {
        if (forcoin)
        {
            forcoin = false;
            PlayerPrefs.SetInt(playerprefsStrings.totalScore.ToString(), PlayerPrefs.GetInt(playerprefsStrings.totalScore.ToString()) + coinReward);
            MenuManager._instance.ShowAfterVideotoearn();
        }
        if (forlives)
        {
            // The fight goes on: full health, and the play area instead of the continue page.
            forlives = false;
            CharacterControl._instance.playerhealthVal = CharacterControl._instance.maxHealth;
            GameManager._instance._uiManager.playerHealth.fillAmount = 1;
            UiManager._instance.levelfailvideo.gameObject.SetActive(false);
            GameManager._instance._uiManager.playAreaUi.SetActive(true);
        }
    }

    void HandleClosed(object sender, EventArgs args)
    {
        rewardBasedVideo.LoadAd(new AdRequest(), rewardedVideoId);
    }
}
