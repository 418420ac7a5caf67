/*
 * Drives the menu through the host's typed commands and checks each feature by its saved values,
 * scene names, active objects and captured console output. Each test starts from the fresh state
 * the base class builds. Values are seeded before StartAtMenu so the menu reads them on load.
 * Buttons are then pressed and simulated time is waited out. Store and ad results show only as
 * lines in the captured output, and a purchase fails until its product is approved through the
 * purchasing host.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void PagesOpenAndCloseWithTheirButtonsAndEscape()
    {
        StartAtMenu();
        // Each press names an object, then a method on it and an optional argument; Escape closes
        // the open page and leaves the main menu page showing.
        Type("press MenuManager ShowAboutUs");
        Assert.True(Active("AboutUs"));
        Type("key Escape");
        Assert.False(Active("AboutUs"));
        Assert.True(Active("MenuPage"));
        Type("press MenuManager PlayButton");
        Assert.True(Active("ModeSelectPage"));
        // From the mode select page, two Escapes are needed before the exit prompt shows.
        Type("key Escape", "key Escape");
        Assert.True(Active("ExitPage"));
        // Declining the exit keeps the game running, so the privacy and rate buttons still work;
        // their links appear only as OpenURL lines in the output.
        Type("press MenuManager Dontexitgame", "press MenuManager PrivacyPolicy", "press MenuManager RateUs");
        Assert.Contains("OpenURL http://appdownload.bravono.example/", output.ToString());
        // The rate link is built from the application identifier, so this check follows whatever
        // identifier the host reports.
        Assert.Contains("details?id=" + Application.identifier, output.ToString());
        Type("press MenuManager ExitYes");
        // Confirming exit only sets the engine's quit flag; the test process keeps running.
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void UnlockPopupShowsOnceAtTenUnlockedLevels()
    {
        // Ten unlocked levels brings up the popup; the key must be spelled exactly as the game
        // reads it.
        PlayerPrefs.SetInt("unlockedLevls", 10);
        StartAtMenu();
        Type("wait 1.5");
        // At 1.5 s of menu time the popup is at full scale, and 2 s later it has shrunk to zero.
        Assert.Equal(1f, GameObject.Find("UnlockPopup").transform.localScale.x, 2);
        Type("wait 2");
        Assert.Equal(0f, GameObject.Find("UnlockPopup").transform.localScale.x, 2);
        // The saved f1 flag records that the popup has been shown.
        Assert.Equal(1, PlayerPrefs.GetInt("f1"));
    }

    [Fact]
    public void ChoosingAFightGoesThroughLoadingToTheTheme()
    {
        StartAtMenu();
        // The presses follow the pages in the order a player meets them; index 0 picks the first
        // theme and the first level.
        Type("press MenuManager PlayButton", "press gameModeSelection LevelModeSelect", "press MenuManager OnPlayClick",
            "press Buttons OnThemesBtn 0", "press Buttons Gogolevels", "press Buttons OnLevlsBtn 0");
        // Level index 0 is shown as level 1, with a target of 10 hits.
        Assert.Equal("1", Find<Text>("LevelNo").text);
        Assert.Equal("10", Find<Text>("Hits").text);
        // The Loading scene is active 0.1 s after the fight button, and 0.5 s later it has opened
        // the first theme.
        Type("press Buttons OnUpgradePage", "press Buttons OnStartFightButtonClick", "wait 0.1");
        Assert.Equal("Loading", Scene);
        Type("wait 0.5");
        Assert.Equal("Theme1", Scene);
    }

    [Fact]
    public void ThemeLocksAndLevelButtonsFollowTheUnlockedCount()
    {
        // With 12 levels unlocked the second theme is open and the third is still locked.
        PlayerPrefs.SetInt("unlockedLevls", 12);
        StartAtMenu();
        Type("press MenuManager OnPlayClick");
        Assert.False(Active("Theme2Lock"));
        Assert.True(Active("Theme3Lock"));
        Type("press Buttons OnThemesBtn 1", "press Buttons OnLevlsBtn 1");
        Assert.Equal(6, StaticVariables.selectedLevel);
        // Level button 7 in the second theme leaves the selection at 6.
        Type("press Buttons OnLevlsBtn 7");
        Assert.Equal(6, StaticVariables.selectedLevel);
        // The static is set directly to the last unlocked level: Next then stays at 12, and
        // Previous steps down to 11.
        StaticVariables.selectedLevel = 12;
        Type("press Buttons OnLevelNextButton");
        Assert.Equal(12, StaticVariables.selectedLevel);
        Type("press Buttons OnLevelPrevButton");
        Assert.Equal(11, StaticVariables.selectedLevel);
    }

    [Fact]
    public void BuyingPowerSpendsScoreAndRaisesTheFightersLevel()
    {
        // Returning skips first-run seeding. A score of 600 buys one power level at 500, leaves
        // 100 and prices the next level at 1000.
        Returning(score: 600);
        StartAtMenu();
        Type("press MenuManager OnUpgradePageClick", "press newscript BuyPow");
        Assert.Equal(100, Score);
        Assert.Equal(1, PlayerPrefs.GetInt("Ritesh"));
        Assert.Equal("1000", Find<Text>("PowerPrice").text);
        // A second buy with 100 against a price of 1000 changes neither the score nor the level.
        Type("press newscript BuyPow");
        Assert.Equal(100, Score);
        Assert.Equal(1, PlayerPrefs.GetInt("Ritesh"));
    }

    [Fact]
    public void BuyingTheTopPowerShowsFullAndBuysNoMore()
    {
        // The first fighter starts at level 2 with 5000. One buy costs 2000 and reaches level 3,
        // the top. The second buy then spends nothing, and the buy button hides.
        PlayerPrefs.SetInt("Player0", 2);
        Returning(score: 5000);
        StartAtMenu();
        Type("press MenuManager OnUpgradePageClick", "press newscript BuyPow", "press newscript BuyPow");
        Assert.Equal(3000, Score);
        Assert.Equal(3, PlayerPrefs.GetInt("Player0"));
        Assert.Equal("Full", Find<Text>("PowerPrice").text);
        Assert.False(Active("BuyPowerButton"));
    }

    [Fact]
    public void UpgradeStepsShowFillCostAndBuyOrEquip()
    {
        // Strength string 01000 with a score of 500. The page opens with the bar at 0.4 and Equip
        // shown for an owned step. Stepping up to the top shows a cost of 4000, a full bar and
        // Buy; one step down shows 2000.
        Returning("01000", 500);
        StartAtMenu();
        Type("press MenuManager OnUpgradePageClick");
        Assert.Equal(0.4f, Find<Image>("UpgradeFill").fillAmount, 3);
        Assert.True(Active("EquipButton"));
        Assert.False(Active("BuyButton"));
        Type("press Buttons PowerPlus", "press Buttons PowerPlus", "press Buttons PowerPlus", "press Buttons PowerPlus");
        Assert.Equal("4000", Find<Text>("UpgradeCost").text);
        Assert.Equal(1f, Find<Image>("UpgradeFill").fillAmount, 3);
        Assert.True(Active("BuyButton"));
        Type("press Buttons PowerMinus");
        Assert.Equal("2000", Find<Text>("UpgradeCost").text);
        Type("wait 0.1", "press UpgradePower PurchaseButton");
        Assert.Equal(1, PlayerPrefs.GetInt("AveryPower"));
        Assert.Equal(0, Score);
    }

    [Fact]
    public void DailyChestWaitsThenPaysTheDaysReward()
    {
        StartAtMenu();
        Type("press MenuManager DailybonusButton", "wait 0.1");
        // The first day's button comes from the bonus component's list; its status text is the
        // fourth child of the button's parent.
        Button day1 = GameObject.Find("DailyBonus").GetComponent<DailyBonus>().Buts[0];
        // On a first open the chest is not yet due, so day one is locked and reads Wait.
        Assert.False(day1.interactable);
        Assert.Equal("Wait", day1.transform.parent.GetChild(3).GetComponent<Text>().text);
        // The last open is backdated by an hour. The panel is then closed and reopened so it reads
        // the new time and unlocks day one.
        PlayerPrefs.SetString("LastChestOpen", DateTime.Now.AddHours(-1).Ticks.ToString());
        Type("press MenuManager DailybonusBack", "press MenuManager DailybonusButton");
        Assert.True(day1.interactable);
        // Opening day one pays 100 and moves the saved day counter to 1.
        Type("press DailyBonus chestclicked");
        Assert.Equal(100, Score);
        Assert.Equal(1, PlayerPrefs.GetInt("CuerrentDay"));
        Assert.Equal("Collected", day1.transform.parent.GetChild(3).GetComponent<Text>().text);
        // The one-time chest pays 200 on the first press and nothing on the second, so the total
        // stops at 300.
        Type("press DailyBonus chectchick1", "press DailyBonus chectchick1");
        Assert.Equal(300, Score);
        Assert.Equal("Collected", Find<Text>("OneTimeChest").text);
    }

    [Fact]
    public void DailyChestStartsAtDayOneAgainAfterTheFifthDay()
    {
        // The first flag marks the panel as opened before. Counter 4 with a backdated open makes
        // the fifth day's chest due.
        PlayerPrefs.SetInt("first", 1);
        PlayerPrefs.SetInt("CuerrentDay", 4);
        PlayerPrefs.SetString("LastChestOpen", DateTime.Now.AddHours(-1).Ticks.ToString());
        StartAtMenu();
        Type("press MenuManager DailybonusButton", "press DailyBonus chestclicked", "wait 0.1");
        // The fifth day pays 500 and the counter wraps to 0. A second backdated open then pays day
        // one's 100 and sets the counter to 1.
        Assert.Equal(500, Score);
        Assert.Equal(0, PlayerPrefs.GetInt("CuerrentDay"));
        PlayerPrefs.SetString("LastChestOpen", DateTime.Now.AddHours(-1).Ticks.ToString());
        Type("press MenuManager DailybonusBack", "press MenuManager DailybonusButton", "press DailyBonus chestclicked");
        Assert.Equal(600, Score);
        Assert.Equal(1, PlayerPrefs.GetInt("CuerrentDay"));
    }

    /// <summary>
    /// Saves the gift cycle as if the last gift was taken the given number of days ago at the given
    /// count, with the date kept as a long date string.
    /// </summary>
    static void LastGift(int daysAgo, int count)
    {
        PlayerPrefs.SetInt("DaysCount", count);
        PlayerPrefs.SetString("LastGiftDateTime", DateTime.Now.AddDays(-daysAgo).ToLongDateString());
    }

    [Fact]
    public void DailyGiftGoesDayByDayAndPaysByTheDay()
    {
        StartAtMenu();
        Type("press MenuManager DailybonusButton");
        // On a first run only the first day's get button shows.
        Assert.True(Active("GetGift1"));
        Assert.False(Active("GetGift2"));
        // Taking the gift with argument 3 pays 300 and hides both get buttons.
        Type("press Gift1 OnClickGetGift 3");
        Assert.Equal(300, Score);
        Assert.Equal(1, PlayerPrefs.GetInt("DaysCount"));
        Assert.False(Active("GetGift1"));
        Assert.False(Active("GetGift2"));
    }

    /// <summary>
    /// A gift taken yesterday at count 4 wraps the count to 0. One taken two days ago restarts the
    /// cycle, so taking a gift leaves count 1.
    /// </summary>
    [Theory]
    [InlineData(1, 4, 0)]
    [InlineData(2, 3, 1)]
    public void DailyGiftCycleWrapsAfterFiveDaysAndRestartsAfterAMissedDay(int daysAgo, int count, int after)
    {
        LastGift(daysAgo, count);
        StartAtMenu();
        Type("press MenuManager DailybonusButton", "press Gift1 OnClickGetGift 1");
        Assert.Equal(after, PlayerPrefs.GetInt("DaysCount"));
    }

    [Fact]
    public void WelcomeBonusAddsFiveHundredAndCloses()
    {
        StartAtMenu();
        Type("press WelcomeBonus Claim");
        Assert.Equal(500, Score);
        Assert.False(Active("WelcomePanel"));
    }

    /// <summary>
    /// Each row pairs a store button with its product id, the coins it pays once approved and the
    /// notice it shows.
    /// </summary>
    [Theory]
    [InlineData("Buy2000Coins", "buy2000coins", 8000, "Coins2000Notice")]
    [InlineData("Buy4000Coins", "buy4000coins", 16000, "Coins4000Notice")]
    [InlineData("Buy6000Coins", "buy6000coins", 32000, "Coins6000Notice")]
    public void CoinPurchasesPayOnlyWhenApproved(string button, string product, int coins, string notice)
    {
        StartAtMenu();
        Type("press MenuManager OnStoreClick", "press MenuManager " + button);
        // Before approval the purchase fails: the score stays 0 and the failure callback appears
        // in the output.
        Assert.Equal(0, Score);
        Assert.Contains("OnPurchaseFailed", output.ToString());
        UnityPurchasing.ApprovePurchase(product);
        Type("press MenuManager " + button);
        Assert.Equal(coins, Score);
        Assert.True(Active(notice));
        // The notice hides again after about 2 s.
        Type("wait 2.1");
        Assert.False(Active(notice));
    }

    [Fact]
    public void NoAdsPurchaseIsOwnedAndStopsBannersAndInterstitials()
    {
        Returning();
        StartAtMenu();
        Type("press MenuManager OnStoreClick", "press MenuManager BuynoAds");
        // While the product is unapproved the no-ads flag stays 0 and ads keep running: pausing
        // and resuming a fight shows a banner, and going to the menu shows an interstitial.
        Assert.Equal(0, PlayerPrefs.GetInt("NoAds"));
        Type("press Buttons OnStartFightButtonClick", "wait 0.5", "press Buttons OnPauseClick", "press Buttons OnUnPause");
        Assert.Contains("Ad: banner shown", output.ToString());
        Type("press Buttons OnMenuClick");
        Assert.Contains("Ad: interstitial shown", output.ToString());
        Type("wait 0.5");
        // After approval the same button sets the flag and shows its notice.
        UnityPurchasing.ApprovePurchase("noads");
        Type("press MenuManager OnStoreClick", "press MenuManager BuynoAds");
        Assert.Equal(1, PlayerPrefs.GetInt("NoAds"));
        Assert.True(Active("NoAdsNotice"));
        // The output is cleared so the checks below see only what follows the purchase.
        output.GetStringBuilder().Clear();
        Type("press MenuManager BuynoAds", "press Buttons OnStartFightButtonClick", "wait 0.5",
            "press Buttons OnPauseClick", "press Buttons OnUnPause", "press Buttons OnMenuClick");
        // Once the product is owned, pressing the button starts no purchase, and the same fight
        // path shows no ads.
        Assert.DoesNotContain("Purchasing product", output.ToString());
        Assert.DoesNotContain("Ad: interstitial shown", output.ToString());
        Assert.DoesNotContain("Ad: banner shown", output.ToString());
    }

    [Fact]
    public void OwnedNoAdsIsFoundFiveSecondsAfterTheStoreStarts()
    {
        // The approved purchase is recorded as owned. The flag is then zeroed to check that the
        // store sets it again by itself.
        StartAtMenu();
        UnityPurchasing.ApprovePurchase("noads");
        Type("press MenuManager BuynoAds", "wait 5");
        PlayerPrefs.SetInt("NoAds", 0);
        // Going to the menu restarts the store: about 4.8 s later the flag is still 0, and by
        // about 5.3 s it is 1 again.
        Type("press Buttons OnMenuClick", "wait 0.3");
        Assert.Equal("Menu", Scene);
        Type("wait 4.5");
        Assert.Equal(0, PlayerPrefs.GetInt("NoAds"));
        Type("wait 0.5");
        Assert.Equal(1, PlayerPrefs.GetInt("NoAds"));
        // Restoring purchases is refused on this platform and only logs that it is not supported.
        Type("press Purchaser RestorePurchases");
        Assert.Contains("RestorePurchases FAIL. Not supported on this platform", output.ToString());
    }

    [Fact]
    public void VideoForCoinsPaysTheRewardAfterItIsWatched()
    {
        StartAtMenu();
        // The short wait lets the reward callback run: it pays 100, shows the notice and loads the
        // next video.
        Type("press MenuManager OnStoreClick", "press MenuManager WatchVideoForCoin", "wait 0.05");
        Assert.Contains("Ad: rewarded video shown", output.ToString());
        Assert.Equal(100, Score);
        Assert.True(Active("VideoNotice"));
        Assert.True(AdMobManager.rewardBasedVideo.IsLoaded());
    }

    [Fact]
    public void AchievementAndLeaderboardButtonsShowWhatAFailedFightReported()
    {
        Returning();
        StartAtMenu();
        Type("press Buttons OnStartFightButtonClick", "wait 0.5");
        // The network is marked unreachable, the score is set to 40 and a 1000-point hit loses the
        // fight; the menu buttons then print what the fight reported.
        Application.internetReachability = NetworkReachability.NotReachable;
        GameManager._instance.currentScore = 40;
        CharacterControl._instance.GotHit(1000);
        Type("wait 0.1", "press Buttons OnMenuClick", "wait 0.5", "press MenuManager ShowAchievement", "press MenuManager ShoLeaderboard");
        Assert.Contains("Achievements: YOUR_ACHIEVEMENT_ID 100%", output.ToString());
        Assert.Contains("Leaderboards: YOUR_LEADERBOARD_ID 0", output.ToString());
    }

    [Fact]
    public void SoundOffLastsIntoTheMenuAndTheFight()
    {
        StartAtMenu();
        // Sound off sets the listener volume to 0, and it stays at 0 through the loads into the
        // menu and the fight.
        Type("press MenuManager OnSoundClick");
        Assert.Equal(0f, AudioListener.volume);
        Type("press Buttons OnMenuClick", "wait 0.5");
        Assert.Equal("Menu", Scene);
        Assert.Equal(0f, AudioListener.volume);
        Type("press Buttons OnStartFightButtonClick", "wait 0.5");
        Assert.Equal("Theme1", Scene);
        Assert.Equal(0f, AudioListener.volume);
        // In the fight the button shows the SoundOn sprite while sound is off. Pressing it
        // restores volume 1 while the static sound value reads false.
        Assert.Equal("SoundOn", Find<Image>("SoundButton").sprite.name);
        Type("press Buttons OnSoundButtonClick");
        Assert.Equal(1f, AudioListener.volume);
        Assert.False(StaticVariables.soundVal);
    }

    [Fact]
    public void MenuEffectsPlayTheIntroFightPulsesAndPopIns()
    {
        StartAtMenu();
        // Times count from the return of StartAtMenu. The play button has popped in by 1.6 s, the
        // bike is at -6.19 by 2.1 s, and the menu enemy is at -4 by 4.1 s.
        Transform bike = GameObject.Find("Bike").transform;
        Transform logo = GameObject.Find("Logo").transform;
        Transform pulse = GameObject.Find("PlayPulse").transform;
        Assert.True(GameObject.Find("PlayButton").transform.localScale.x < 1f);
        Type("wait 1.6");
        Assert.Equal(1f, GameObject.Find("PlayButton").transform.localScale.x, 2);
        Type("wait 0.5");
        Assert.Equal(-6.19f, bike.position.x, 2);
        Assert.NotEqual(0f, logo.localEulerAngles.z);
        Assert.NotEqual(1f, pulse.localScale.x);
        Type("wait 2");
        Assert.Equal(-4f, GameObject.Find("MenuEnemy").transform.position.x, 2);
        Type("press MenuManager DailybonusButton", "wait 0.5");
        // Only the due day's chest pulses: the second child of day one runs its trigonometric
        // scaler, while day two's scaler is disabled.
        Transform glow = GameObject.Find("Day1").transform.GetChild(1);
        Assert.True(glow.GetComponent<SC_TrignometricScale>().enabled);
        Assert.NotEqual(1f, glow.localScale.x);
        Assert.False(GameObject.Find("Day2").transform.GetChild(1).GetComponent<SC_TrignometricScale>().enabled);
        Type("press MenuManager DailybonusBack", "wait 1");
        // One second after the bonus panel closes, the multiplayer button has slid back to x 0.
        Assert.Equal(0f, GameObject.Find("MultiPlayerButton").transform.localPosition.x, 1);
    }
}
