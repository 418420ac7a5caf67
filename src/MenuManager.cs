/*
 * Drives the main menu scene by switching a set of page GameObjects on and off, so the set of
 * visible pages decides what the buttons and the back key do. OnEnable and Start choose the first
 * page from static flags and PlayerPrefs values (unlocked levels, "Unlimit", sound), so a return
 * from gameplay can land straight on the theme, level, upgrade or store pages. The selection state
 * lives in StaticVariables.selectedLevel and selectedThemeNumber. The level and theme handlers
 * read and rewrite these before GamePlayButtonClick loads the Loading scene. The class also
 * forwards store, ad, leaderboard and analytics calls, and shows short scaled popups after
 * purchases.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;
using System;

public class MenuManager : MonoBehaviour
{
    /// <summary>
    /// OnEnable sets this only when it is empty, and OnDisable clears it, so it is null while the
    /// menu is disabled.
    /// </summary>
    public static MenuManager _instance;
    bool increase;

    /// <summary>
    /// Page roots. Navigation is done only by SetActive on these, and the Escape handling in Update
    /// works out the current screen from which of them are active.
    /// </summary>
    public GameObject menuPage, themeSelctionPage, storePage, upgradePage, levelSelPage, PlayerSelectPage, ModeSelectPage, DailyBonusPage;
    public Image  upgradeFill;
    public Button playFromLevelSel, nextTheme, preTheme, nextLevel, preLevel;
    public Text levelNo;
    public Text[] _levelInfoTexts;

    bool creditClicked;
    public MenuUnlockElementCheck _menuUnlock;
    public Image[] stars;
    public bool onfromUpgradePage;
    public Text upgradeCost,totalScore;
    public GameObject equipBtn,levelInfoPlay;
    public Image theme2LockTex,theme3Tex,theme4Tex;
    public Pages _currentPage;
    /// <summary>
    /// Horizontal offset of the theme strip, -700 per theme index. For example, theme 2 gives
    /// -1400, and the next and previous handlers shift it by 700 per step.
    /// </summary>
    float lastVal;
    /// <summary>
    /// Theme index shown on the theme page, kept in the range 0 to 3 by the arrow handlers, which
    /// disable the arrows at those ends.
    /// </summary>
    int displayingTheme;
    /// <summary>
    /// These are static, so they survive the scene reload back into the menu. Start reads them to
    /// skip the main page, and it clears the upgrade and store flags after use.
    /// </summary>
    public static bool gotoLevelSelction,gotoUpgradePage,gotostore;
    public Sprite soundOff, soundOn;

    public GameObject AboutUs,LoginPage,ExitPage,UnlockObj,bgimg;
    public int indexplayer;
    public GameObject Btn_Buy;
    /// <summary>
    /// Sends an analytics event, then asks the first Servicemanager found in the scene to open the
    /// leaderboard.
    /// </summary>
    public void ShoLeaderboard()
    {
        Kochava.Tracker.SendEvent("Watching Leaderboard");
        FindObjectOfType<Servicemanager>().ShowLeaderBoard();
    }
    public void LoginPageshow()
    {
        LoginPage.SetActive(true);
    }
    public void LoginPagehide()
    {
        LoginPage.SetActive(false);
    }
    public void ExitYes()
    {
        Application.Quit();
    }
    /// <summary>
    /// Undoes the Escape handler's switch from the main menu to the exit page.
    /// </summary>
    public void Dontexitgame()
    {
        menuPage.SetActive(true);
        ExitPage.SetActive(false);
    }
    void Awake()
    {
    }
    public void PrivacyPolicy()
    {
        Application.OpenURL("http://appdownload.bravono.example/App_PrivacyPolicy/privacypolicy_new.html");
    }
    /// <summary>
    /// Runs each time the menu object is enabled, and before Start on first activation. It resets
    /// the selection to the stored unlocked count, then picks the entry page: a pending
    /// Track.nextClicked goes straight to theme selection, and any other case shows the main menu.
    /// </summary>
    void OnEnable()
    {
        
        Kochava.Tracker.SendEvent("Menu Scene");
        // The stored value is a count of unlocked levels, used here directly as the selected level
        // index; Start may still raise it.
        StaticVariables.selectedLevel = PlayerPrefs.GetInt(playerprefsStrings.unlockedLevls.ToString());
        if (_instance == null)
        {
            _instance = this;
        }
        if (FindObjectOfType<Track>().nextClicked)
        {
            menuPage.SetActive(false);
            themeSelctionPage.SetActive(false);
            storePage.SetActive(false);
            upgradePage.SetActive(false);
            levelSelPage.SetActive(false);
            PlayerSelectPage.SetActive(false);
            DailyBonusPage.SetActive(false);
             AboutUs.SetActive(false);
            // PlayButton shows the mode page, then OnPlayClick hides it again and shows theme
            // selection, so this order leaves theme selection visible.
            PlayButton();
            OnPlayClick();
            Buttons.myScript.OnThemesBtn(0);
            
        }
        else if (FindObjectOfType<CheckIntro>().IntroShown)
        {
            OnCompleteAnimation();
        }
        else
        {
            OnCompleteAnimation();
            FindObjectOfType<CheckIntro>().IntroShown = true;
        }
        // Resets timeScale to 1 so tweens and Invoke delays, which use scaled time, run at normal
        // speed even if the previous scene changed it.
        Time.timeScale = 1;
        if (AdMobManager._AdMobInstance != null)
        {
            AdMobManager._AdMobInstance.hideBannerAd();
        }

        // All four thresholds share the "f1" flag. The first test that passes sets it, so every
        // later test, on this load and on later ones, skips the popup. With 25 unlocked levels,
        // the first test fires and the other three are skipped.
        int unlck = PlayerPrefs.GetInt(playerprefsStrings.unlockedLevls.ToString());
        if (unlck > 9 && PlayerPrefs.GetInt("f1") < 1)
        {
            unlockShowPopup();
            PlayerPrefs.SetInt("f1", 1);
        }
        if (unlck > 19 && PlayerPrefs.GetInt("f1") < 1)
        {
            unlockShowPopup();
            PlayerPrefs.SetInt("f1", 1);
            Kochava.Tracker.SendEvent("Zayed khan unlocked");
        }
        if (unlck > 29 && PlayerPrefs.GetInt("f1") < 1)
        {
            unlockShowPopup();
            PlayerPrefs.SetInt("f1", 1);
        }
        if (unlck > 39 && PlayerPrefs.GetInt("f1") < 1)
        {
            unlockShowPopup();
            PlayerPrefs.SetInt("f1", 1);
        }
    }
    /// <summary>
    /// Scales UnlockObj up over one second, then schedules unlockHidePopup two seconds later, which
    /// shrinks it back to zero over another second.
    /// </summary>
    public void unlockShowPopup()
    {
        iTween.ScaleTo(UnlockObj, iTween.Hash("x", 1, "y", 1, "z", 1, "easetype", iTween.EaseType.linear, "time", 1));
        Invoke("unlockHidePopup", 2);
    }
    public void unlockHidePopup()
    {
        iTween.ScaleTo(UnlockObj, iTween.Hash("x", 0, "y", 0, "z", 0, "easetype", iTween.EaseType.linear, "time", 1));
        
    }
    public void PlayButton()
    {
        menuPage.SetActive(false);
        ModeSelectPage.SetActive(true);
        Kochava.Tracker.SendEvent("PlayButton");
    }
   
    /// <summary>
    /// Shows the main menu among these pages; ModeSelectPage, DailyBonusPage and AboutUs keep their
    /// current state.
    /// </summary>
    void OnCompleteAnimation()
    {
        menuPage.SetActive(true);
        themeSelctionPage.SetActive(false);
        storePage.SetActive(false);
        upgradePage.SetActive(false);
        levelSelPage.SetActive(false);
        PlayerSelectPage.SetActive(false);
    }
    void OnDisable()
    {
        if (_instance != null)
        {
            _instance = null;
        }
     }
	
	/// <summary>
	/// Runs once, after the first OnEnable. A still-set Track.nextClicked opens level selection and
	/// is cleared here. When StaticVariables.introShown is set, the static return flags are then
	/// checked in the order level selection, upgrade, store.
	/// </summary>
	void Start () 
    {
        indexplayer = PlayerPrefs.GetInt("CurrentPlayer");
        // Stays disabled until SetLevelDetails or SetLevelDetailsFromThemeSel fills in a level.
        playFromLevelSel.interactable = false;
        _menuUnlock = GetComponent<MenuUnlockElementCheck>();

        if (FindObjectOfType<Track>().nextClicked)
        {
            GOTOLEVELselect();
            FindObjectOfType<Track>().nextClicked = false;
        }
        DirectToLevelSel();
        if (StaticVariables.introShown)
        {
           
            if (gotoLevelSelction)
            {
                // Moves on to the next level after a return, but never past the unlocked count.
                if (StaticVariables.selectedLevel < StaticVariables.unlockedLevels)
                {
                    StaticVariables.selectedLevel += 1;
                   
                }

                DirectToLevelSel();

                // An index that is not a multiple of 10 selects its theme; for example, 15 opens
                // theme 1's player selection. A multiple of 10, such as 0 or 20, opens the theme
                // page instead. Indices of 41 and above that are not multiples of 10 match no
                // branch.
                if (StaticVariables.selectedLevel % 10 != 0)
                {
                    if (StaticVariables.selectedLevel < 10)
                        OnTheme(0);
                    else if (StaticVariables.selectedLevel < 20)
                        OnTheme(1);
                    else if (StaticVariables.selectedLevel < 30)
                        OnTheme(2);
                    else if (StaticVariables.selectedLevel < 40)
                        OnTheme(3);
                }
                else
                {
                    OnPlayClick();
                }

            }
            else if (gotoUpgradePage)
            {
                upgradePage.gameObject.SetActive(true);
                OnUpgradeClcik(0);
                gotoUpgradePage = false;
            }
            else if (gotostore)
            {
                OnStoreClick();
                gotostore = false;
            }
            else
            {
                menuPage.gameObject.SetActive(true);
            }
        }
        // soundVal true means muted; OnSoundClick writes it.
        if (StaticVariables.soundVal)
        {
            AudioListener.volume = 0.0f;
        }
        else
        {
            AudioListener.volume = 1f;
        }
        if (SceneManager.GetActiveScene().name.Contains("Menu"))
        {
            if (AdMobManager._AdMobInstance != null)
                AdMobManager._AdMobInstance.hideBannerAd();
        }
	}
    /// <summary>
    /// Hides the lock overlays for themes 2 to 4 once more than 10, 20 or 30 levels are unlocked;
    /// for example, 21 unlocked hides the first two. It then sets displayingTheme and lastVal from
    /// the selected level.
    /// </summary>
    void DirectToLevelSel()
    {
        if (PlayerPrefs.GetInt(playerprefsStrings.unlockedLevls.ToString()) > 10)
        {
            theme2LockTex.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt(playerprefsStrings.unlockedLevls.ToString()) > 20)
        {
            theme3Tex.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt(playerprefsStrings.unlockedLevls.ToString()) > 30)
        {
            theme4Tex.gameObject.SetActive(false);
                }
        displayingTheme = StaticVariables.selectedLevel;
        lastVal = -displayingTheme * 700;
    }
    void Update()
    {
        // Reloads the total score from PlayerPrefs every frame, so a change written to that key
        // shows on the next frame.
        StaticVariables.totalScore = PlayerPrefs.GetInt(playerprefsStrings.totalScore.ToString());
        totalScore.text = (StaticVariables.totalScore).ToString();
        
        // Each Escape press closes one layer. The branches are tested in order and only the first
        // match runs. For example, with the menu and exit pages both inactive and AboutUs open,
        // the third branch handles the press.
        if (Input.GetKeyDown(KeyCode.Escape))
        {

            if (menuPage.activeSelf && !ExitPage.activeSelf)
            {
                menuPage.SetActive(false);
                ExitPage.SetActive(true);
            }
            else if (!menuPage.activeSelf && ExitPage.activeSelf)
            {
                
                ExitPage.SetActive(false);
                menuPage.SetActive(true);
            }
            else if (!menuPage.activeSelf && AboutUs.activeSelf)
            {
                AboutUs.SetActive(false);
                menuPage.SetActive(true);
            }
            else if (DailyBonusPage.activeSelf && !menuPage.activeSelf)
            {
                DailyBonusPage.SetActive(false);
                menuPage.SetActive(true);
            }
            else if (!menuPage.activeSelf && ModeSelectPage.activeSelf)
            {
                menuPage.SetActive(true);
                ModeSelectPage.SetActive(false);
            }
            else if (!ModeSelectPage.activeSelf && themeSelctionPage.activeSelf)
            {
                OnThemeBack();
            }
            else if (!themeSelctionPage.activeSelf && PlayerSelectPage.activeSelf)
            {
                playerback();
            }
            else if (levelSelPage.activeSelf)
            {
                LevelSelBackClick();
            }
            else if (!levelSelPage.activeSelf && upgradePage.activeSelf && !storePage.activeSelf)
            {
                OnUpgradeback();
            }
            else if (storePage.activeSelf && upgradePage.activeSelf)
            {
                storePage.SetActive(false);
            }

        }
	}
    public void OnStoreback()
    {
        storePage.SetActive(false);
    }
    public void Modetomenuback()
    {
        menuPage.SetActive(true);
        ModeSelectPage.SetActive(false);
    }
    /// <summary>
    /// Waits 0.7 seconds of scaled time in total, then shows the main menu and marks the intro as
    /// shown.
    /// </summary>
    IEnumerator OffRun()
    {
        yield return new WaitForSeconds(.4f);
        yield return new WaitForSeconds(.3f);
        OnStoryNextClick(); StaticVariables.introShown = true;
        increase = true;
    }
    public void OnStoryNextClick()
    {
        menuPage.gameObject.SetActive(true);
    }
    /// <summary>
    /// number is a slot within the current theme, and the absolute level is number + 5 * theme.
    /// With theme 2 and 13 unlocked, slot 2 maps to level 12 and is accepted because 2 &lt; 13 -
    /// 10; slot 3 is ignored.
    /// </summary>
    public void OnLevels(int number)
    {
        if (number < StaticVariables.unlockedLevels - 5 * StaticVariables.selectedThemeNumber)
        {
            StaticVariables.selectedLevel = number + 5 * StaticVariables.selectedThemeNumber;
            SetLevelDetails(StaticVariables.selectedLevel);
        }
    }
    public void GamePlayButtonClick()
    {
        // The scene name is 1-based: theme index 0 gives "Theme1".
        LevelProgress.loadLevelName = "Theme" + (StaticVariables.selectedThemeNumber + 1);
        SceneManager.LoadScene("Loading");
    }
    /// <summary>
    /// Schedules AfterTheme1 to AfterTheme3 by name, two seconds later, for themes 1 to 3; theme 0
    /// schedules nothing.
    /// </summary>
    public void OnThemeLockClick()
    {
        if (displayingTheme == 1)
            Invoke("AfterTheme1", 2);
        if (displayingTheme == 2)
            Invoke("AfterTheme2", 2);
        if (displayingTheme == 3)
            Invoke("AfterTheme3", 2);
    }
    /// <summary>
    /// Records the chosen theme for GOTOLEVELselect to read, and moves from theme selection to
    /// player selection.
    /// </summary>
    public void OnTheme(int number)
    {
        Debug.Log(StaticVariables.unlockedLevels + "Levels are");
        StaticVariables.selectedThemeNumber = number;
        displayingTheme = number;
        themeSelctionPage.gameObject.SetActive(false);

        PlayerSelectPage.gameObject.SetActive(true);
        _currentPage = Pages.CharacterSelection;
    }
    public void Charselectback()
    {
    }
    /// <summary>
    /// With "Unlimit" below 1, player selection leads to level selection; otherwise it leads to the
    /// upgrade page. A set gotoLevelSelction keeps the level chosen on return and is cleared here.
    /// Both paths then fill the level panel from StaticVariables.selectedLevel.
    /// </summary>
    public void GOTOLEVELselect()
    {
        if (PlayerPrefs.GetInt("Unlimit") < 1)
        {
            if (!gotoLevelSelction)
            {
                if (StaticVariables.unlockedLevels >= (StaticVariables.selectedThemeNumber + 1) * 10)
                {
                    if (StaticVariables.unlockedLevels == (StaticVariables.selectedThemeNumber + 1) * 5)
                    {
                        StaticVariables.selectedLevel = StaticVariables.selectedThemeNumber * 5 + 4;
                    }
                    else
                    {
                        StaticVariables.selectedLevel = StaticVariables.selectedThemeNumber * 5;
                    }
                }
            }
            else
            {
                gotoLevelSelction = false;
            }
            _currentPage = Pages.LevlSelection;
            PlayerSelectPage.gameObject.SetActive(false);
            levelSelPage.gameObject.SetActive(true);
        }
        else
        {
            upgradePage.SetActive(true);
            PlayerSelectPage.SetActive(false);
        }
        SetLevelDetailsFromThemeSel();
    }
    /// <summary>
    /// Switches the background music, returns to mode selection, and enables the level arrow
    /// components again.
    /// </summary>
    public void OnThemeBack()
    {
        AudioManager._instance.ChangeSound(AudioManager._instance.MenuBg);
        themeSelctionPage.gameObject.SetActive(false);
        ModeSelectPage.SetActive(true);
        preLevel.enabled = true;
        nextLevel.enabled = true;
    }
    public void OnSettingsClick()
    {

    }
    public void OnSettingsHomeClick()
    {
        menuPage.gameObject.SetActive(true);
    }
    public void OnStoreClick()
    {
        storePage.gameObject.SetActive(true);
    }
    /// <summary>
    /// Uses the same "Unlimit" routing as GOTOLEVELselect, in reverse.
    /// </summary>
    public void playerback()
    {
        if (PlayerPrefs.GetInt("Unlimit") > 0)
        {
            PlayerSelectPage.SetActive(false);
            ModeSelectPage.SetActive(true);
        }
        else
        {
            themeSelctionPage.gameObject.SetActive(true);
            PlayerSelectPage.gameObject.SetActive(false);
        }
    }
    public void OnStoreHomeClick()
    {
        storePage.gameObject.SetActive(false);
        menuPage.gameObject.SetActive(true);
    }
    /// <summary>
    /// Plays two one-shot clips on the same source, so they overlap.
    /// </summary>
    public void HitParticles()
    {
        Debug.Log("Called");
        AudioManager._instance._camAudio.PlayOneShot(AudioManager._instance.enemyReaction1);
        AudioManager._instance._camAudio.PlayOneShot(AudioManager._instance.flipHit);
    }
    /// <summary>
    /// Opens theme selection on the theme of the selected level; for example, level 23 gives theme
    /// 2 and offset -1400. The previous arrow is disabled on theme 0 and the next arrow on theme 3.
    /// </summary>
    public void OnPlayClick()
    {

        if (PlayerPrefs.GetInt(playerprefsStrings.unlockedLevls.ToString()) > 10)
        {
            theme2LockTex.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt(playerprefsStrings.unlockedLevls.ToString()) > 20)
        {
            theme3Tex.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt(playerprefsStrings.unlockedLevls.ToString()) > 30)
        {
            theme4Tex.gameObject.SetActive(false);
                }
        displayingTheme = StaticVariables.selectedLevel/10;
        ModeSelectPage.SetActive(false);
        themeSelctionPage.gameObject.SetActive(true);
        lastVal = -displayingTheme * 700;
        


        // Integer division truncates toward zero, so only levels of -10 or below reach this clamp.
        // lastVal has already been computed from the unclamped value.
        if (displayingTheme < 0)
            displayingTheme = 0;
        if (displayingTheme == 0)
        {
            preTheme.interactable = false;
        }
        else
        {
            preTheme.interactable = true;
        }

        if (displayingTheme == 3)
        {
            nextTheme.interactable = false;
        }
        else
        {
            nextTheme.interactable = true;
        }
    }
    /// <summary>
    /// Returns to player selection and recomputes displayingTheme and the arrow states as
    /// OnPlayClick does, but leaves lastVal unchanged.
    /// </summary>
    public void LevelSelBackClick()
    {
        levelSelPage.SetActive(false);
        PlayerSelectPage.SetActive(true);
        displayingTheme = StaticVariables.selectedLevel/10;

        if (displayingTheme == 0)
        {
            preTheme.interactable = false;
        }
        else
        {
            preTheme.interactable = true;
        }

        if (displayingTheme == 3)
        {
            nextTheme.interactable = false;
        }
        else
        {
            nextTheme.interactable = true;
        }
    }
    public void LevelSelHomeClick()
    {
        levelSelPage.gameObject.SetActive(false);

        menuPage.gameObject.SetActive(true);
    }
    /// <summary>
    /// Moves the strip by +700 and lowers displayingTheme by one, stopping at 0. Leaving theme 1
    /// disables the previous arrow.
    /// </summary>
    public void NextThemeClicked()
    {
        nextTheme.interactable = true;
        lastVal += 700;
        if (displayingTheme == 1)
        {
            preTheme.interactable = false;
        }
        if (displayingTheme > 0)
            displayingTheme--;

    }
    /// <summary>
    /// Moves the strip by -700 and raises displayingTheme by one, stopping at 3. Leaving theme 2
    /// disables the next arrow.
    /// </summary>
    public void PrevThemeClicked()
    {
        preTheme.interactable = true;
        lastVal -= 700;
        if (displayingTheme == 2)
        {
            nextTheme.interactable = false;
        }
        if (displayingTheme < 3)
            displayingTheme++;

    }
    /// <summary>
    /// Opens the upgrade page from level selection with item 1 preselected.
    /// </summary>
    public void OnUpgradePageClick()
    {
        upgradePage.gameObject.SetActive(true);
        levelSelPage.gameObject.SetActive(false);
        Kochava.Tracker.SendEvent("Level Selected");
        OnUpgradeClcik(1);
    }
    public void OnUpgradePageHomeClick()
    {
        upgradePage.gameObject.SetActive(false);
        menuPage.gameObject.SetActive(true);
    }
    public void OnUpgradeBackclick()
    {
        upgradePage.gameObject.SetActive(false);
        levelSelPage.gameObject.SetActive(false);
    }
    public void OnUpgradePageStoreClick()
    {
        
    }
    /// <summary>
    /// Reverses the "Unlimit" routing: back to level selection normally, or to player selection
    /// when "Unlimit" is set.
    /// </summary>
    public void OnUpgradeback()
    {
        if (PlayerPrefs.GetInt("Unlimit") < 1)
        {
            upgradePage.gameObject.SetActive(false);
            levelSelPage.gameObject.SetActive(true);
        }
        else
        {
            upgradePage.gameObject.SetActive(false);
            PlayerSelectPage.SetActive(true);
        }
    }
    public void OnStrengthSelection()
    {

        OnUpgradeClcik(1);
    }
    /// <summary>
    /// Does the same as OnUpgradeClcik(1), except that the fill bar is left unchanged.
    /// </summary>
    void OnUpgradeClcik()
    {
        SetUpgrades(1);
        _menuUnlock.selectedItem = 1;
        _menuUnlock.CheckUpdatesForCharacter();

    }
    /// <summary>
    /// The fill grows by 0.2 per item: item 0 gives 0.2, item 1 gives 0.4 and item 4 gives a full
    /// bar. number also indexes strengthCosts in SetUpgrades, so it must lie within that array.
    /// </summary>
    public void OnUpgradeClcik(int number)
    {

        upgradeFill.fillAmount = 0.2f + 0.2f * number;
        SetUpgrades(number);
        _menuUnlock.selectedItem = number;
        _menuUnlock.CheckUpdatesForCharacter();
    }
    /// <summary>
    /// creditClicked blocks re-entry. The fade runs from 0 to 1 over 0.5 seconds and sends values
    /// to FadeSettingPage on this object. After 1.5 seconds, tweenOver runs the fade in reverse and
    /// clears the flag.
    /// </summary>
    public void OnCreditsClick()
    {
        if (!creditClicked)
        {
            creditClicked = true;
            iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "time", .5f, "Easetype", iTween.EaseType.linear, "ONUPDATE", "FadeSettingPage"));
            Invoke("tweenOver", 1.5f);
        }
    }
    /// <summary>
    /// Toggles between full volume and mute. soundVal records the state so Start applies it on the
    /// next menu load.
    /// </summary>
    public void OnSoundClick()
    {
        if (AudioListener.volume == 0)
        {
            AudioListener.volume = 1;
            StaticVariables.soundVal = false;
        }
        else
        {
            AudioListener.volume = 0;
            StaticVariables.soundVal = true;
        }
    }
    void tweenOver()
    {
        iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0, "time",.5f, "Easetype", iTween.EaseType.linear, "ONUPDATE", "FadeSettingPage"));
        creditClicked = false;
    }
    /// <summary>
    /// Fills the level panel for StaticVariables.selectedLevel with all stars hidden and a 1-based
    /// number. It turns off the next arrow at index 39, the last of 40 levels.
    /// </summary>
    void SetLevelDetailsFromThemeSel()
    {
        if (StaticVariables.selectedLevel + 1 == 40)
        {
            nextLevel.interactable = false;
        }
        else
        {
            nextLevel.interactable = true;
        }
        for (int i = 0; i < 3; i++)
        {
            stars[i].enabled = false;
        }
        int currentLevel = StaticVariables.selectedLevel;
        Debug.Log("CameInside" + currentLevel);
        levelNo.text = "" + (currentLevel + 1);
        SetTextsForLevels(StaticVariables.selectedLevel);
        playFromLevelSel.interactable = true;
    }

    /// <summary>
    /// Shows target, time, hits and reward for levels[number], so _levelInfoTexts needs at least
    /// four entries. The play control's scale is reset to one even when the texts are skipped.
    /// </summary>
    private void SetTextsForLevels(int number)
    {
        if (_levelInfoTexts != null && _menuUnlock.levels != null)
        {
            _levelInfoTexts[0].text = "" + _menuUnlock.levels[number].target;
            _levelInfoTexts[1].text = "" + _menuUnlock.levels[number].time;
            _levelInfoTexts[2].text = "" + _menuUnlock.levels[number].hits;
            _levelInfoTexts[3].text = "" + _menuUnlock.levels[number].reward;
            _levelInfoTexts[0].transform.parent.gameObject.transform.localScale = Vector3.one;

        }
        levelInfoPlay.gameObject.transform.localScale = Vector3.one;

    }
    void SetUpgrades(int number)
    {
        Btn_Buy.gameObject.SetActive(true);
        // number selects the cost shown for the chosen upgrade item.
        upgradeCost.text = _menuUnlock.strengthCosts[number] + "";
    }
    /// <summary>
    /// Bounded by the stored unlocked count rather than by 39; SetLevelDetails ignores indices of
    /// 40 or more.
    /// </summary>
    public void OnLevelNextButton()
    {
        if (StaticVariables.selectedLevel < PlayerPrefs.GetInt(playerprefsStrings.unlockedLevls.ToString()))
        {
            SetLevelDetails(StaticVariables.selectedLevel + 1);
        }

    }
    public void OnLevelPrevButton()
    {
        if (StaticVariables.selectedLevel > 0)
        {
            SetLevelDetails(StaticVariables.selectedLevel - 1);
        }

       
    }

    /// <summary>
    /// Acts only when number is in 0..39, because the loop compares every index with it. It stores
    /// the selection and hides all three stars. It then shows as many stars as are saved under
    /// "Level" plus the index; for example, key "Level7" holds the stars for the eighth level.
    /// </summary>
    void SetLevelDetails(int number)
    {
        
        for (int i = 0; i < 40; i++)
        {
            if (i == number)
            {
                levelNo.text = "" + (i + 1);
                StaticVariables.selectedLevel = number;
                levelNo.transform.parent.gameObject.transform.localScale = Vector3.one;
                for (int j = 0; j < 3; j++)
                {
                    stars[j].enabled = false;
                }
                int savedStars = PlayerPrefs.GetInt("Level" + StaticVariables.selectedLevel);
                for (int j = 0; j < savedStars; j++)
                {
                    stars[j].enabled = true;
                    stars[j].gameObject.transform.localScale = Vector3.one;
                }
                SetTextsForLevels(number);
                playFromLevelSel.interactable = true;
            }
        }
    }

    /// <summary>
    /// Dispatches on _currentPage. Within this class, only OnTheme and GOTOLEVELselect assign it,
    /// so CharacterSelection falls through to the default case and does nothing.
    /// </summary>
    public void OnBackButton()
    {
        switch (_currentPage)
        {
            case Pages.Menu:
                break;

            case Pages.LevlSelection:
                LevelSelBackClick();
                break;

            case Pages.Settings:
                OnSettingsHomeClick();
                break;

            case Pages.Store:
                OnStoreHomeClick();
                break;

            case Pages.ThemeSelection:
                OnThemeBack();
                break;

            case Pages.Upgrades:
                OnUpgradePageHomeClick();
                break;

            default:
                break;
        }
    }
    #region DailyBonus
    public void DailybonusButton()
    {
        Kochava.Tracker.SendEvent("Checking Daily Bonus");
        // The daily bonus page replaces the main menu; Escape and DailybonusBack both reverse
        // this.
        DailyBonusPage.SetActive(true);
        menuPage.SetActive(false);
    }
    public void DailybonusBack()
    {
        DailyBonusPage.SetActive(false);
        menuPage.SetActive(true);
    }
    #endregion
    #region InAppAndAds
    /// <summary>
    /// Starts the rewarded video, then sets forcoin on the same manager. Nothing happens when no ad
    /// manager instance exists.
    /// </summary>
    public void WatchVideoForCoin()
    {
        if (AdMobManager._AdMobInstance != null)
        {
            AdMobManager._AdMobInstance.showRewardVideo();
            AdMobManager._AdMobInstance.forcoin = true;
                    }
    }
    public void BuynoAds()
    {
        // Returns before both the purchase and the analytics event when "NoAds" is already
        // positive.
        if (PlayerPrefs.GetInt("NoAds") > 0)
        {
              return;
        }
        else
        {
            Purchaser._purchacer.BuyNonConsumableNoAds();
        }
        Kochava.Tracker.SendEvent("Interest in Iap");
    }
    public void Buy2000Coins()
    {
        Purchaser._purchacer.BuyConsumable2000coins();
        Kochava.Tracker.SendEvent("Interest in Iap");
    }
    public void Buy4000Coins()
    {
        Purchaser._purchacer.BuyConsumable4000coins();
        Kochava.Tracker.SendEvent("Interest in Iap");
    }
    public void Buy6000Coins()
    {
        Purchaser._purchacer.BuyConsumable6000coins();
        Kochava.Tracker.SendEvent("Interest in Iap");
    }
    /// <summary>
    /// Result popups. Each Show method below activates one popup, scales it up from zero, and calls
    /// closeNot two seconds later; NoadsButton is not among those closeNot hides.
    /// </summary>
    public GameObject ForVideo,For2000,for4000,for6000,ForAds,NoadsButton;
    public void ShowAfterVideotoearn()
    {
        ForVideo.SetActive(true);
         iTween.ScaleFrom(ForVideo, iTween.Hash("x", 0, "y", 0,
                         "easetype", iTween.EaseType.easeOutBack,
                         "time", .5f));
        Invoke("closeNot",2f);
    }
    public void ShowAfter2000CoinsPurchace()
    {
        For2000.SetActive(true);
        Kochava.Tracker.SendEvent(new Kochava.Event(Kochava.EventType.Purchase){name="2000 coin Purchaced"});
        iTween.ScaleFrom(For2000, iTween.Hash("x", 0, "y", 0,
                             "easetype", iTween.EaseType.easeOutBack,
                             "time", .5f));
         Invoke("closeNot",2f);
    }
    public void ShowAfter4000CoinsPurchace()
    {
        for4000.SetActive(true);
        Kochava.Tracker.SendEvent(new Kochava.Event(Kochava.EventType.Purchase){name="4000 coin Purchaced"});
        iTween.ScaleFrom(for4000, iTween.Hash("x", 0, "y", 0,
                            "easetype", iTween.EaseType.easeOutBack,
                            "time", .5f));
        Invoke("closeNot",2f);
    }
    public void ShowAfter6000CoinsPurchace()
    {
        for6000.SetActive(true);
        Kochava.Tracker.SendEvent(new Kochava.Event(Kochava.EventType.Purchase){name="6000 coin Purchaced"});
        iTween.ScaleFrom(for6000, iTween.Hash("x", 0, "y", 0,
                            "easetype", iTween.EaseType.easeOutBack,
                            "time", .5f));
        Invoke("closeNot",2f);
    }
    public void ShowAfterNoads()
    {
  
        ForAds.SetActive(true);
        Kochava.Tracker.SendEvent(new Kochava.Event(Kochava.EventType.Purchase){name="No Ads Purchaced"});
        iTween.ScaleFrom(ForAds, iTween.Hash("x", 0, "y", 0,
                              "easetype", iTween.EaseType.easeOutBack,
                              "time", .5f));
         Invoke("closeNot",2f);
    }
    /// <summary>
    /// Hides every popup at once. If a second popup opens within two seconds of another, the first
    /// popup's timer closes both.
    /// </summary>
    void closeNot()
    {
        ForVideo.SetActive(false);
        For2000.SetActive(false);
        for4000.SetActive(false);
        for6000.SetActive(false);
        ForAds.SetActive(false);
    }
    #endregion
    #region AboutUsRateUsPolicy

    public void ShowAboutUs()
    {
        
        Kochava.Tracker.SendEvent("AboutUs");
        menuPage.SetActive(false);
        AboutUs.SetActive(true);
    }
    public void CloseAboutUs()
    {
        AboutUs.SetActive(false);
        menuPage.SetActive(true);
    }
    public void RateUs()
    {
        Kochava.Tracker.SendEvent("RateUS");
        // Opens the store page built from this app's identifier.
        Application.OpenURL("https://play.google.com/store/apps/details?id="+ Application.identifier);
        
    }
    #endregion
    public void ShowAchievement()
    {
        // Sends an analytics event, then asks the first Servicemanager in the scene to show
        // achievements.
        Kochava.Tracker.SendEvent("Watching Achievement");
        FindObjectOfType<Servicemanager>().ShowAchievement();
    }
}
