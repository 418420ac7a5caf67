/*
 * Holds the handlers that UI buttons call. Most of them forward straight to the MenuManager
 * singleton. The rest load scenes, send analytics events through Tracker, show ads, or pause the
 * game by changing Time.timeScale and swapping UI panels. Scene changes to the menu go through the
 * "Loading" scene and name their destination in LevelProgress.loadLevelName. Start publishes the
 * instance in myScript and sets Is_ExitCanShow.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using Kochava;
public class Buttons : MonoBehaviour {
	public static Buttons myScript;
	public bool Is_ExitCanShow;
	/// <summary>
	/// Upgrade slot that PowerPlus and PowerMinus step through. It starts at 1 and stays within 0
	/// to 4.
	/// </summary>
	int index = 1;
	public void OnMultiPLayerClick()
	{
		SceneManager.LoadScene ("MultiPlayer");
	}
	public void OnMenuClick()
	{
		// The Loading scene reads this name to know which scene to open, so it must be set before
		// loading "Loading".
		LevelProgress.loadLevelName = "Menu";
		SceneManager.LoadScene ("Loading");
		if (AdMobManager._AdMobInstance != null)
			AdMobManager._AdMobInstance.showInterstitial();
	}

	public void OnSettingsClick()
	{
		MenuManager._instance.OnSettingsClick ();
	}

	public void OnSettingsHomeClick()
	{
		MenuManager._instance.OnSettingsHomeClick ();
	}

	public void StoreHomeClcik()
	{
		MenuManager._instance.OnStoreHomeClick ();
	}

	public void OnThemeSelHome()
	{
		MenuManager._instance.OnThemeBack();
	}
	public void OnPlayerSelectback()
    {
		MenuManager._instance.playerback();

    }


	public void OnThemesBtn(int number)
	{


		// With a positive "Unlimit" pref, the theme is random: Range(0, 3) on ints gives 0, 1 or
		// 2. The chosen theme is not saved to "Currentlevel".
		if (PlayerPrefs.GetInt("Unlimit")>0)
        {
			int rndNumber = UnityEngine.Random.Range(0, 3);
			MenuManager._instance.OnTheme(rndNumber);
			Tracker.SendEvent("theme selected" + rndNumber);		
		}
        else
        {
            // After a Track "next" click, the saved "Currentlevel" is reopened and the button's
            // number is ignored.
            if (FindObjectOfType<Track>().nextClicked)
            {
				MenuManager._instance.OnTheme(PlayerPrefs.GetInt("Currentlevel"));

			}
            else
            {
				MenuManager._instance.OnTheme(number);

				// Saved so that a later "next" flow can reopen this theme.
				PlayerPrefs.SetInt("Currentlevel",number);
				Tracker.SendEvent("theme selected" + PlayerPrefs.GetInt("Currentlevel"));
			}
		}
	}
	public void OnLevlsBtn(int number)
	{
		MenuManager._instance.OnLevels(number);
	}
	public void OnMoveRightDown()
	{
		// Each call moves the target 0.1 units on x, and only while the character is under this
		// player's control.
		if(CharacterControl._instance.isMineControl)
		CharacterControl._instance.target.x += 0.1f;
	}
	public void OnMoveLeftDown()
	{
		if (CharacterControl._instance.isMineControl)
			CharacterControl._instance.target.x -= 0.1f;
	}
	public void LevelCompleteNext()
	{
		// Tells the menu to open on level selection once it loads.
		MenuManager.gotoLevelSelction = true;
		LevelProgress.loadLevelName = "Menu";
		SceneManager.LoadScene ("Loading");
	}
	public void LevelsSelctionHome()
	{
		MenuManager._instance.LevelSelHomeClick ();
	}
	public void LevelSelBack()
	{
		MenuManager._instance.LevelSelBackClick ();
	}
	public void Gogolevels()
    {
		MenuManager._instance.GOTOLEVELselect();

	}
	public void OnMoveRightUp()
	{
	}
	public void OnPauseClick()
	{
		Tracker.SendEvent ("GamePaused");
		// A time scale of 0 freezes time-scaled movement until OnUnPause sets it back to 1.
		Time.timeScale = 0;
		GameManager._instance._uiManager.playAreaUi.SetActive (false);
		GameManager._instance._uiManager.pauseUi.SetActive (true);
		AdMobManager._AdMobInstance.hideBannerAd();
	}
	public void OnUnPause()
	{
		Tracker.SendEvent ("GameUnpaused");
		Time.timeScale = 1;
		GameManager._instance._uiManager.playAreaUi.SetActive (true);
		GameManager._instance._uiManager.pauseUi.SetActive (false);
		AdMobManager._AdMobInstance.showBannerAd();
	}
	public void OnStartFightButtonClick()
	{
		MenuManager._instance.GamePlayButtonClick ();
	}
	public void OnMoveLeftUp()
	{
	}
	public void OnUpgradePage()
	{
		MenuManager._instance.OnUpgradePageClick ();
	}
	public void OnUpgradePageHome()
	{
		MenuManager._instance.OnUpgradePageHomeClick ();
	}
	public void OnJacketSelction()
	{
	}
	public void OnGlouseSelection()
	{
	}
	public void OnStrengthSelection()
	{
		MenuManager._instance.OnStrengthSelection ();
	}
	public void OnTatooSelection()
	{
	}
	public void OnUpgradeSlection(int number)
	{
		MenuManager._instance.OnUpgradeClcik (number);
	}
	public void PowerPlus()
    {
		// Example: at index 3 a press moves to 4 and selects upgrade 4. At 4 the call returns and
		// nothing is selected.
		if (index >= 4)
		{
			return;
		}
		index++;
		MenuManager._instance.OnUpgradeClcik(index);
	}
	public void PowerMinus()
	{
		// Example: at 1 a press moves to 0. At 0 the call returns unchanged.
		if (index <=0)
		{
			return;
		}
		index--;
		MenuManager._instance.OnUpgradeClcik(index);

	}
	public void OnCreditsClick()
	{
		MenuManager._instance.OnCreditsClick ();
	}
	public void OnReplay()
	{
		Tracker.SendEvent ("Replaying Game");
		// Reloads the current scene by name, which restarts the level from scratch.
		SceneManager.LoadScene (SceneManager.GetActiveScene().name);
	}
	public void NextThemeClicked()
	{
		MenuManager._instance.NextThemeClicked ();
	}
	public void PrevThemeClicked()
	{
		MenuManager._instance.PrevThemeClicked ();
	}
	public void OnLevelNextButton()
	{
		MenuManager._instance.OnLevelNextButton ();
	}
	public void OnLevelPrevButton()
	{
		MenuManager._instance.OnLevelPrevButton ();
	}



	public void OnCloseExitPopUp()
	{
		// Restores normal time in case a pause froze it while the popup was open.
		Time.timeScale = 1;
	}
	public void OnStoryNextClicked()
	{
        if (MenuManager._instance != null)
        {
			MenuManager._instance.OnStoryNextClick();
		}
		 
		Time.timeScale = 1;
	}
	private void Start()
	{
		Is_ExitCanShow = true;
		myScript = this;

    }
    private void Update()
    {
    }

    public void OnThemeLockClick()
	{
        MenuManager._instance.OnThemeLockClick();
	}
	
	public void OnExitYes()
	{
		// Confirming exit does nothing once the level has already ended. Otherwise time resumes,
		// so that the failure flow is not frozen, and the level is failed.
		if((GameManager._instance._state == gameState.levelFailed)
		   || (GameManager._instance._state == gameState.levelCompleted))
		   {
			   return;
		   }else
		   {
			   Time.timeScale = 1;
			   GameManager._instance.OnLevelFail();
		   }
	}
	
	public void OnBackOfStore()
	{
	}
	public void OnSoundButtonClick()
    {
        // In the menu scene MenuManager handles the sound toggle. Otherwise the gameplay UiManager
        // does.
        if (MenuManager._instance!=null)
        {
			MenuManager._instance.OnSoundClick();

		}
        else
        {
            GameManager._instance._uiManager.OnSoundClick();
        }
    }
    public void viewandearn()
    {
		// MenuUnlockElementCheck reads this page name to decide which reward flow is active.
		MenuUnlockElementCheck.myScript.activepage = "earncoins";
	}
    public void viewandunlock()
    {
		MenuUnlockElementCheck.myScript.activepage = "unlockiteam1";
	}
    public void videocontinue()
    {
		AdMobManager._AdMobInstance.showRewardVideo();
		// Marks the reward video as granting lives rather than coins.
		AdMobManager._AdMobInstance.forlives = true;
		AdMobManager._AdMobInstance.forcoin = false;
		FindObjectOfType<AudioListener>().enabled = true;
		}
    public void Videoclose()
    {
		// Declining the continue video hides its panel, fails the level and kills the character.
		UiManager._instance.levelfailvideo.gameObject.SetActive(false);
		GameManager._instance.OnLevelFail();
		CharacterControl._instance.Dead();
	}
	public void ShowAchievement()
    {
		FindObjectOfType<Servicemanager>().ShowAchievement();
    }
}
