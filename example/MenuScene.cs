// The Menu scene: the menu pages with their buttons and texts, the upgrade and store pages, the
// daily bonuses, the store and the menu's intro fight.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static partial class Scenes
{
    /// <summary>
    /// The fighters in selection order; the fight scene builds one fighter per name in this order,
    /// and the upgrade prices below scale with each name's position.
    /// </summary>
    static readonly string[] Fighters = { "Ritesh", "Zayed", "Dino", "Sohail", "Sunil" };

    /// <summary>
    /// Builds the menu scene: services on the root, then a canvas whose menu page and unlock popup
    /// start active while most other pages start hidden, then the stage for the intro fight.
    /// </summary>
    static void Menu()
    {
        GameObject camera = Obj("Main Camera");
        camera.AddComponent<AudioListener>();
        // The menu animator is given the camera's own transform.
        camera.AddComponent<MenuAnim>().mainCamera = camera.transform;
        Add<CheckIntro>("CheckIntro");
        Add<Purchaser>("Purchaser");
        Add<takeScreenShot>("takeScreenShot");
        GameObject settings = Obj("Settings");
        settings.AddComponent<SettingsManager>();
        settings.AddComponent<QualityManager>();

        GameObject canvas = Obj("Canvas");
        Add<Buttons>("Buttons", canvas);
        Add<gameModeSelection>("gameModeSelection", canvas);
        GameObject managerObject = Obj("MenuManager", canvas);
        MenuUnlockElementCheck unlock = managerObject.AddComponent<MenuUnlockElementCheck>();
        // One entry per fight level 0 to 39, with the target from the same EnemiesIn the fight
        // scene uses for its spawners. Level 10 gets target 4, hits 30, reward 150 and time 90;
        // level 40, the endless one, has no entry.
        unlock.levels = Enumerable.Range(0, 40).Select(i => new levelsData { target = EnemiesIn(i), hits = 10 + 2 * i, reward = 50 + 10 * i, time = 60 + 3 * i }).ToArray();
        // One cost per strength, and the first strength costs 0.
        unlock.strengthCosts = new[] { 0, 500, 1000, 2000, 4000 };
        MenuManager menu = managerObject.AddComponent<MenuManager>();
        menu.totalScore = Txt("TotalScore", canvas);

        menu.menuPage = Img("MenuPage", canvas).gameObject;
        // Three tweened buttons, in the order play, store, daily bonus.
        menu.menuPage.AddComponent<MenuPage>().Fortween = new[] { "PlayButton", "StoreButton", "DailyBonusButton" }
            .Select(n => Img(n, menu.menuPage).gameObject).ToArray();
        // A RectTransform is added by hand before the Image; ButtonMovement slides it in along x
        // from the left over half a second.
        RectTransform slideRect = Obj("MultiPlayerButton", menu.menuPage).AddComponent<RectTransform>();
        ButtonMovement slide = slideRect.gameObject.AddComponent<ButtonMovement>();
        slide.xDir = true;
        slide.fromLeft = true;
        slide.time = 0.5f;
        slide.gameObject.AddComponent<Image>();
        Obj("PlayPulse", menu.menuPage).AddComponent<Pingpong>();
        Obj("StorePulse", menu.menuPage).AddComponent<Pingpong1>();

        menu.ModeSelectPage = Img("ModeSelectPage", canvas, false).gameObject;

        menu.themeSelctionPage = Img("ThemeSelectionPage", canvas, false).gameObject;
        menu.theme2LockTex = Img("Theme2Lock", menu.themeSelctionPage);
        menu.theme3Tex = Img("Theme3Lock", menu.themeSelctionPage);
        menu.theme4Tex = Img("Theme4Lock", menu.themeSelctionPage);
        menu.nextTheme = Btn("NextTheme", menu.themeSelctionPage);
        // Themes 2 to 4 each get a lock image; theme 1 has none.
        menu.preTheme = Btn("PrevTheme", menu.themeSelctionPage);

        menu.PlayerSelectPage = Img("PlayerSelectPage", canvas, false).gameObject;

        menu.levelSelPage = Img("LevelSelPage", canvas, false).gameObject;
        // The level number text sits one level deeper, inside LevelNoPanel.
        menu.levelNo = Txt("LevelNo", Obj("LevelNoPanel", menu.levelSelPage));
        menu.stars = new[] { Img("Star1", menu.levelSelPage), Img("Star2", menu.levelSelPage), Img("Star3", menu.levelSelPage) };
        GameObject info = Obj("LevelInfo", menu.levelSelPage);
        // In the order target, time, hits, reward.
        menu._levelInfoTexts = new[] { Txt("Target", info), Txt("Time", info), Txt("Hits", info), Txt("Reward", info) };
        menu.levelInfoPlay = Obj("LevelInfoPlay", menu.levelSelPage);
        menu.playFromLevelSel = Btn("PlayFromLevelSel", menu.levelSelPage);
        menu.nextLevel = Btn("NextLevel", menu.levelSelPage);
        menu.preLevel = Btn("PrevLevel", menu.levelSelPage);

        menu.upgradePage = Img("UpgradePage", canvas, false).gameObject;
        menu.upgradeFill = Img("UpgradeFill", menu.upgradePage);
        menu.upgradeCost = Txt("UpgradeCost", menu.upgradePage);
        menu.Btn_Buy = Btn("BuyButton", menu.upgradePage).gameObject;
        menu.equipBtn = Btn("EquipButton", menu.upgradePage).gameObject;
        newscript upgrade = Add<newscript>("newscript", menu.upgradePage);
        // Each fighter reaches full power in four steps, and its prices are the base prices times
        // its position plus one: the first fighter pays 500 to 4000, the fifth pays 2500, 5000,
        // 10000 and 20000.
        upgrade.charUpgrade = Fighters.Select((n, i) => new CharacterUpgrade
        {
            PlayerName = n,
            powers = new[] { 0.25f, 0.5f, 0.75f, 1f },
            PowerPrise = new[] { 500, 1000, 2000, 4000 }.Select(p => p * (i + 1)).ToArray()
        }).ToArray();
        upgrade.image = Img("PowerFill", upgrade.gameObject);
        upgrade.Prise = Txt("PowerPrice", upgrade.gameObject);
        upgrade.playername = Txt("FighterName", upgrade.gameObject);
        upgrade.BuyButton = Btn("BuyPowerButton", upgrade.gameObject).gameObject;
        UpgradePage power = Add<UpgradePage>("UpgradePower", menu.upgradePage);
        power.PowerSliders = Img("PowerSlider", power.gameObject);
        power.Playernames = Txt("PowerFighterName", power.gameObject);
        // Unlike charUpgrade, every fighter gets the same five costs here.
        power.playerUp = Fighters.Select(n => new PlayerUpgrade { PlayerName = n, PowerCost = new[] { 500, 1000, 2000, 4000, 8000 } }).ToArray();

        menu.storePage = Img("StorePage", canvas, false).gameObject;
        menu.ForVideo = Txt("VideoNotice", menu.storePage, "Coins added for the video").gameObject;
        menu.For2000 = Txt("Coins2000Notice", menu.storePage, "8000 coins added").gameObject;
        menu.for4000 = Txt("Coins4000Notice", menu.storePage, "16000 coins added").gameObject;
        menu.for6000 = Txt("Coins6000Notice", menu.storePage, "32000 coins added").gameObject;
        menu.ForAds = Txt("NoAdsNotice", menu.storePage, "Ads removed").gameObject;
        // The notices start hidden, and their texts are fixed strings.
        foreach (GameObject notice in new[] { menu.ForVideo, menu.For2000, menu.for4000, menu.for6000, menu.ForAds }) notice.SetActive(false);

        menu.DailyBonusPage = Img("DailyBonusPage", canvas, false).gameObject;
        DailyBonus chest = Add<DailyBonus>("DailyBonus", menu.DailyBonusPage);
        // Five rewards, one per day; Buts and PriseText are sized to match.
        chest.Rewards = new[] { 100, 200, 300, 400, 500 };
        chest.Buts = new Button[5];
        chest.PriseText = new Text[5];
        // Day d's slot is named "Day(d + 1)": its button goes into Buts[d], its prize text into
        // PriseText[d], and its reward text shows Rewards[d], so Day3 reads 300.
        for (int day = 0; day < 5; day++)
        {
            GameObject slot = Obj("Day" + (day + 1), chest.gameObject);
            chest.Buts[day] = Btn("Button", slot);
            SC_TrignometricScale glow = Obj("Glow", slot).AddComponent<SC_TrignometricScale>();
            // The glow scales in x and y only, with limit 0.1 and frequency 3.
            glow.ScaleLimit = new Vector3(0.1f, 0.1f, 0);
            glow.ScaleFrequency = new Vector3(3, 3, 0);
            // The wait fill starts empty, and the done mark below starts hidden.
            Img("Wait", slot).fillAmount = 0;
            chest.PriseText[day] = Txt("Prize", slot);
            Txt("Reward", slot, chest.Rewards[day].ToString());
            Obj("Done", slot, false);
        }
        chest.onetext = Txt("OneTimeChest", chest.gameObject);
        chest.locked = Obj("OneTimeLocked", chest.gameObject, false);
        DailyGiftController gifts = Add<DailyGiftController>("DailyGift", menu.DailyBonusPage);
        // The chained assignment turns both options on.
        gifts.ChangeDayName = gifts.ChangeGiftInfo = true;
        // Items Gift1 to Gift5. Each button gets its own name, GetGift1 to GetGift5, so a lookup
        // by name, such as the host's press command, reaches a single item.
        for (int day = 1; day <= 5; day++)
        {
            DailyGiftItem item = Add<DailyGiftItem>("Gift" + day, gifts.gameObject);
            item.day = Txt("Day", item.gameObject);
            item.giftInfo = Txt("Info", item.gameObject);
            item.GiftedPanel = Obj("GiftedPanel", item.gameObject, false);
            item.GiftedText = Txt("GiftedText", item.gameObject, "Collected").gameObject;
            item.GetGiftButton = Btn("GetGift" + day, item.gameObject).gameObject;
            item.LockedPanel = Obj("LockedPanel", item.gameObject, false);
        }

        menu.AboutUs = Img("AboutUs", canvas, false).gameObject;
        menu.AboutUs.AddComponent<AboutUs>().easetype = iTween.EaseType.easeOutBack;
        menu.LoginPage = Img("LoginPage", canvas, false).gameObject;
        menu.ExitPage = Img("ExitPage", canvas, false).gameObject;
        // Built active but scaled to zero, so it stays invisible until it is scaled up, and the
        // host's show command skips it.
        menu.UnlockObj = Img("UnlockPopup", canvas).gameObject;
        menu.UnlockObj.transform.localScale = Vector3.zero;

        WelcomeBonus welcome = Add<WelcomeBonus>("WelcomeBonus", canvas);
        welcome.WelcomeObj = Txt("WelcomePanel", welcome.gameObject, "Welcome! Claim 500 coins").gameObject;

        GameObject stage = Obj("MenuStage");
        Obj("MenuCharacter", stage).AddComponent<MenuCharacter>();
        EnemyMEnu intro = Add<EnemyMEnu>("EnemyMEnu", stage);
        intro.gameObject.AddComponent<Animator>();
        // The intro fight: an animated enemy and a bike, a punch effect prefab, spawn points in
        // the order punch then kick, and a sound source for each.
        intro.Enemy = Obj("MenuEnemy", stage);
        intro.Enemy.AddComponent<Animator>();
        intro.Bike = Obj("Bike", stage);
        intro.Puncheff = Engine.Prefab(Obj("PunchEffect"));
        intro.instantiatepos = new[] { Obj("PunchPoint", stage).transform, Obj("KickPoint", stage).transform };
        intro.punchsound = Add<AudioSource>("PunchSound", stage);
        intro.Kicksound = Add<AudioSource>("KickSound", stage);
        SC_TrignometricRotation sway = Add<SC_TrignometricRotation>("Logo", stage);
        // The logo sways about z only, with limit 10 and frequency 2.
        sway.AngleLimit = new Vector3(0, 0, 10);
        sway.RotationFrequency = new Vector3(0, 0, 2);
    }
}
