/*
 * Runs one single-player level. Start loads the selected level's target, hits, reward and time
 * from StaticVariables and resets the counters. Each frame, Update tracks elapsed time and lights
 * up to three star icons from the ratio of currentHits to targetHits, while limb colliders raise
 * currentHits and currentScore through IncreaseScore. OnlevelComplete turns those counts into
 * stored totals, unlocked levels and per-level star records; 1.5 seconds later OnDelayComplete
 * shows the completion panel, reports achievements and animates the earned stars. OnLevelFail and
 * ShowLfPage switch the state to levelFailed and show the failure panel.
 */
using UnityEngine;
using UnityEngine.UI;
using Kochava;

#region EnumsAndStructs
public enum LevelSubState
{
    Null,
    Dead,
    Won,
}

/// <summary>
/// Each value has an explicit number from 0 to 3, so its integer cast stays fixed even if the
/// members are reordered.
/// </summary>
public enum gameState
{
    playing = 0,      //Default. Gameplay Mode   
    levelCompleted = 1,    //Level complete Mode
    levelFailed = 2,
    Null = 3,

}
#endregion

public class GameManager : MonoBehaviour
{
    public int enemydefeated;
	/// <summary>
	/// Other scripts such as HandCollider reach the active manager through this, so it is null
	/// while no manager is enabled.
	/// </summary>
	public static GameManager _instance;
	[SerializeField] public GameObject _hitParticle;
	[SerializeField] public GameObject _hitParticle1;
	[SerializeField] public GameObject particlePosForLeg;
	[SerializeField] public GameObject scorePopUpeffect;
	[SerializeField] public GameObject _specialHitEffect;
	[SerializeField] public UiManager _uiManager;
	[SerializeField] public Shader shader1;
	[SerializeField] public LevelsManager _levelManager;
	[Header("Variables")]

	public int currentTargetCount;
	/// <summary>
	/// HandCollider raises this by one for each player limb hit, and Update divides it by
	/// targetHits to decide which stars to light.
	/// </summary>
	public int currentHits;
	public int currentScore;
	/// <summary>
	/// This and the next three fields come from the selected level's entry in
	/// StaticVariables._levelsData; if that list is null, they keep their Inspector values.
	/// </summary>
	public int targetCount;
	public int targetHits;
	public int reward;
	public int targetTime;
	/// <summary>
	/// Start sets this to StaticVariables.currentglouse plus currentPower / 2 using integer
	/// division, so 10 and 5 give 10 + 2 = 12.
	/// </summary>
	public int currentStrength;
	public int currentShield;
	private float hitRatio;
	/// <summary>
	/// Seconds since Start, updated every frame while readTime is true and frozen once the level
	/// completes.
	/// </summary>
	private float gameTime;
	private float startTimeofGame;
	private bool readTime;
	/// <summary>
	/// Holds 0 to 3, depending on which star icons are enabled when the level completes.
	/// </summary>
	private int gotStars;
	public gameState _state;
	public TutorialManager _tutoManager;
	[Header("GameOverPopUP")]
	public GameObject GameOverPopUp;

	public bool shareclick;
    public Transform parentof;
	
	/// <summary>
	/// Both counters go up by one on each OnLevelFail and return to zero on completion. Because
	/// they are static, they keep their values across scene loads.
	/// </summary>
	public static int LevelFailCount1;
	public static int LevelFailCount2;
	/// <summary>
	/// Reset to false in OnEnable and set to true by OnLevelFail.
	/// </summary>
	public bool gameover;
	private void OnEnable()
	{
		// The reference is claimed only when none is set, so a second enabled manager does not
		// replace the first.
		if (GameManager._instance == null)
		{
			GameManager._instance = this;
		}
		gameover = false;
	}
	private void OnDisable()
	{
		if (GameManager._instance != null)
		{
			GameManager._instance = null;
		}

	}

	// Use this for initialization
	void Start()
	{
        
		// DownStrip is found by name. A positive Unlimit pref hides its first three children;
		// otherwise only the child at index 2 stays visible.
		parentof = GameObject.Find("DownStrip").transform;
        if (PlayerPrefs.GetInt("Unlimit") > 0)
        {
            parentof.transform.GetChild(1).gameObject.SetActive(false);
            parentof.transform.GetChild(0).gameObject.SetActive(false);
            parentof.transform.GetChild(2).gameObject.SetActive(false);
        }
        else
        {
            parentof.transform.GetChild(1).gameObject.SetActive(false);
            parentof.transform.GetChild(0).gameObject.SetActive(false);
            parentof.transform.GetChild(2).gameObject.SetActive(true);
        }
		// BestScore is seeded with 0 so that OnlevelComplete always compares against a stored
		// value.
		if (!PlayerPrefs.HasKey(playerprefsStrings.BestScore.ToString())) {
			PlayerPrefs.SetInt(playerprefsStrings.BestScore.ToString(), 0);
		}
		AudioManager._instance.ChangeSound (AudioManager._instance.playArea);
		_state = gameState.playing;
		currentHits = 0;
		// This replaces any Inspector reference with the UiManager on this same GameObject.
		_uiManager = GetComponent<UiManager>();
		StaticVariables.multiPlayerGame = false;
		if (StaticVariables._levelsData != null)
		{
			targetCount = StaticVariables._levelsData[StaticVariables.selectedLevel].target;
			targetHits = StaticVariables._levelsData[StaticVariables.selectedLevel].hits;
			reward = StaticVariables._levelsData[StaticVariables.selectedLevel].reward;
			targetTime = StaticVariables._levelsData[StaticVariables.selectedLevel].time;
		}
		currentTargetCount = targetCount;
		// Baseline that Update subtracts from Time.time to get gameTime.
		startTimeofGame = Time.time;
		readTime = true;
		currentStrength = StaticVariables.currentglouse + (StaticVariables.currentPower / 2);
        currentShield = StaticVariables.currentJacket;
		gotStars = 0;
		hitRatio = 0;
		print("InGame ad.......");
	}
	/// <summary>
	/// Leg hits add 18 points and other hits add 8. ScoreParticle.points is set to the same amount for
	/// the popup.
	/// </summary>
	public void IncreaseScore(bool fromLeg)
	{
		if (fromLeg)
		{
			ScoreParticle.points = 18;
currentScore += 18;
		}
		else {
			ScoreParticle.points = 8;
currentScore += 8;
		}
	}
	public void OnlevelComplete()
	{
		// With a positive Unlimit pref, the method returns before any sound, score, unlock or UI
		// step, so none of the completion work below runs.
		if (PlayerPrefs.GetInt("Unlimit") > 0)
		{
			return;
			
		}
		// following is the code for level complete which is pushed in Kochava.
		Kochava.Event customEvent = new Kochava.Event(Kochava.EventType.LevelComplete);
		customEvent.name = "LevelComplete";
		customEvent.completed = true;
		Kochava.Tracker.SendEvent(customEvent);

		AudioManager._instance._camAudio.PlayOneShot(AudioManager._instance.levelCompleted);
		Buttons.myScript.Is_ExitCanShow = false;
		Vector3 pos = CameraEffect._instance.target.transform.localPosition;

		if (CharacterControl._instance.transform.rotation.y > 0)
		{
			pos.z = 35;
		}
		else
		{
			pos.z = 29;
		}

		_state = gameState.levelCompleted;
		_uiManager.playAreaUi.SetActive(false);

		// Level score plus the level's fixed reward. For example, 5 leg hits and 3 other hits give
		// 5*18 + 3*8 = 114, and a reward of 50 makes 164.
		int totalReward = currentScore + reward;

		// totalScore accumulates across all completed levels; a missing key reads as 0.
		PlayerPrefs.SetInt(playerprefsStrings.totalScore.ToString(), PlayerPrefs.GetInt(playerprefsStrings.totalScore.ToString()) + totalReward);

		// The accumulated total is compared to BestScore and stored as the new best.
		if (PlayerPrefs.GetInt(playerprefsStrings.BestScore.ToString()) < PlayerPrefs.GetInt(playerprefsStrings.totalScore.ToString()))
		{
			PlayerPrefs.SetInt(playerprefsStrings.BestScore.ToString(), PlayerPrefs.GetInt(playerprefsStrings.totalScore.ToString()));
			print("Best : " + PlayerPrefs.GetInt(playerprefsStrings.BestScore.ToString()));
		}

		// Stops Update from advancing gameTime, so the time shown is the value at completion.
		readTime = false;
		_uiManager.levelCompHits.text = string.Empty + currentHits.ToString();
		_uiManager.levelCompreward.text = string.Empty + reward.ToString();
		_uiManager.levlCompTime.text = string.Empty + ((int)gameTime).ToString();
		_uiManager.levlCompTarget.text = string.Empty + targetCount.ToString();
		_uiManager.totalScoreVal.text = totalReward.ToString();
		// Invoke delays are scaled by Time.timeScale, so the scale is set to 1 before
		// OnDelayComplete is scheduled.
		Time.timeScale = 1;
		Invoke("OnDelayComplete", 1.5f);
		// Later checks overwrite earlier ones, so gotStars ends up as the highest lit index plus
		// one. With stars 0 and 1 lit, it is 2.
		if (_uiManager.stars[0].enabled)
		{
			gotStars = 1;
		}
		if (_uiManager.stars[1].enabled)
		{
			gotStars = 2;
		}
		if (_uiManager.stars[2].enabled)
		{
			gotStars = 3;
		}
		// Unlocks advance only when the played level is at or past the stored unlock count. With
		// unlockedLevls 3, playing level 3 raises both counts to 4, while replaying level 2
		// changes nothing.
		if (StaticVariables.selectedLevel >= PlayerPrefs.GetInt(playerprefsStrings.unlockedLevls.ToString()))
		{
			int newUnlocked = PlayerPrefs.GetInt(playerprefsStrings.unlockedLevls.ToString());
			newUnlocked++;
			StaticVariables.unlockedLevels++;
			Debug.Log("/////////////////////////////////////////" + StaticVariables.unlockedLevels);

			PlayerPrefs.SetInt(playerprefsStrings.unlockedLevls.ToString(), newUnlocked);
			Debug.Log("/////////////////////////////////////////" + PlayerPrefs.GetInt(playerprefsStrings.unlockedLevls.ToString()));
		}
		// The best star count per level is kept under "Level" plus the level number, and it is
		// only ever raised, never lowered.
		int prevStarCount = PlayerPrefs.GetInt("Level" + StaticVariables.selectedLevel);
		if (prevStarCount < gotStars)
		{
			PlayerPrefs.SetInt("Level" + StaticVariables.selectedLevel, gotStars);
			Debug.Log(PlayerPrefs.GetInt("Level" + StaticVariables.selectedLevel));
		}
		print("Level No : " + StaticVariables.selectedLevel);

        print("Best score..........");
        LevelFailCount1 = 0;
        LevelFailCount2 = 0;
        CheckRate();
        CheckShare(StaticVariables.selectedLevel);
        print("Level complet ad...........");
        if (AdMobManager._AdMobInstance != null)
        {
            AdMobManager._AdMobInstance.hideBannerAd();
        }
	}

    public void CheckShare(int Value)
    {
    }
    private void Shareopen()
    {
    }


    #region RateDailog
    public void CheckRate()
    {
    }
    void CallRateAfterDelay()
    {
        print("yes");
    }
    #endregion

    public void OnDelayComplete()
	{
		// Runs 1.5 seconds after OnlevelComplete through Invoke. It fires the character's
		// completion animation before showing the panel.
		CharacterControl._instance._self.SetTrigger("OnLevelComplete");
		_uiManager.levelComplete.gameObject.SetActive(true);

        if (AdMobManager._AdMobInstance != null)
        {
            AdMobManager._AdMobInstance.hideBannerAd();
        }
        // Each check compares the stored unlock count, already raised in OnlevelComplete, for an
        // exact value. Only the block matching that count fires, and a count of 40 unlocks three
        // IDs at once.
        if (PlayerPrefs.GetInt(playerprefsStrings.unlockedLevls.ToString()) == 1)
        {
            FindObjectOfType<Servicemanager>().Unlockachioevement("ACHIEVEMENT_ID_1");
            Tracker.SendEvent("Achievement unlocked FightClubAchievements.achievement_first_fight");
        }
        if (PlayerPrefs.GetInt(playerprefsStrings.unlockedLevls.ToString()) == 5)
        {
            FindObjectOfType<Servicemanager>().Unlockachioevement("ACHIEVEMENT_ID_5");
            Tracker.SendEvent("Achievement unlocked FightClubAchievements.achievement_just_getting_started");
        }
        if (PlayerPrefs.GetInt(playerprefsStrings.unlockedLevls.ToString()) == 10)
        {
            FindObjectOfType<Servicemanager>().Unlockachioevement("ACHIEVEMENT_ID_10");
            Tracker.SendEvent("Achievement unlocked FightClubAchievements.achievement_zayed_khan_new_member_to_party");
        }

        if (PlayerPrefs.GetInt(playerprefsStrings.unlockedLevls.ToString()) == 20)
        {
            FindObjectOfType<Servicemanager>().Unlockachioevement("ACHIEVEMENT_ID_20");
            Tracker.SendEvent("Achievement unlocked FightClubAchievements.achievement_dino_morea_unlocked");
        }
        if (PlayerPrefs.GetInt(playerprefsStrings.unlockedLevls.ToString()) == 30)
        {
            FindObjectOfType<Servicemanager>().Unlockachioevement("ACHIEVEMENT_ID_30");
            Tracker.SendEvent("Achievement unlocked FightClubAchievements.achievement_sohail_khan_new_member_to_party");
        }
        if (PlayerPrefs.GetInt(playerprefsStrings.unlockedLevls.ToString()) == 25)
        {
            FindObjectOfType<Servicemanager>().Unlockachioevement("ACHIEVEMENT_ID_25");
            Tracker.SendEvent("Achievement unlocked FightClubAchievements.achievement_towards_the_victory_just_dont_stop_fighting");
        }
        if (PlayerPrefs.GetInt(playerprefsStrings.unlockedLevls.ToString()) == 40)
        {
            FindObjectOfType<Servicemanager>().Unlockachioevement("ACHIEVEMENT_ID_40A");
            FindObjectOfType<Servicemanager>().Unlockachioevement("ACHIEVEMENT_ID_40B");
            FindObjectOfType<Servicemanager>().Unlockachioevement("ACHIEVEMENT_ID_40C");
            Tracker.SendEvent("Achievement unlockedACHIEVEMENT_ID_40A");
            Tracker.SendEvent("Achievement unlockedACHIEVEMENT_ID_40B");
            Tracker.SendEvent("Achievement unlockedACHIEVEMENT_ID_40C");
        }

        _uiManager.levelComplete.PlayAnimations(false);

        // Enables the first gotStars completion stars and scales each from zero, with a 0.1 s
        // stagger after a 1 s delay. The third star starts at 1.2 s.
        for (int i = 0; i < gotStars; i++)
        {
            _uiManager.levelCompleteStars[i].enabled = true;
            iTween.ScaleFrom(_uiManager.levelCompleteStars[i].gameObject, iTween.Hash("x", 0, "y", 0, "easetype", iTween.EaseType.easeOutBack, "time", 0.5f, "delay", i * 0.1f + 1));
        }

		AdMobManager._AdMobInstance.hideBannerAd();

	}
	/// <summary>
	/// Starts true; Levelfaildvideo sets it to false.
	/// </summary>
	public static bool usecontrol=true;

    public void Levelfaildvideo()
    {
        // Shows the fail video panel rather than the fail page, and clears usecontrol.
        _uiManager.levelfailvideo.gameObject.SetActive(true);
        _uiManager.playAreaUi.SetActive(false);
        usecontrol = false;
        if (AdMobManager._AdMobInstance != null)
        {
            AdMobManager._AdMobInstance.hideBannerAd();
        }
    }
	public void OnLevelFail()
	{
		// Unlike ShowLfPage, this also plays the fail sound, counts the failure, sets gameover and
		// sends a Kochava event.
		Buttons.myScript.Is_ExitCanShow = false;
		AudioManager._instance._camAudio.PlayOneShot(AudioManager._instance.levelFial);
        LevelFailCount1++;
        LevelFailCount2++;
        print(" Count : " + StaticVariables.unlockedLevels+" StaticVariables.selectedLevel :"+ StaticVariables.selectedLevel);

        _uiManager.playAreaUi.SetActive(false);
		_state = gameState.levelFailed;
		gameover=true;
		_uiManager.levelFail.gameObject.SetActive(true);
		_uiManager.levelFail.PlayAnimations(false);
		print("LevelFail Ad...........");

        Kochava.Tracker.SendEvent("Level Failed");

        if (AdMobManager._AdMobInstance != null)
        {
            AdMobManager._AdMobInstance.hideBannerAd();
        }
    }

	public void ShowSkipLevelPopUp()
	{
		print("Unlock this Level with some coins Here");
	}
	public void ShowLfPage()
	{
		// Shows the fail page without counting a failure or setting gameover.
		_state = gameState.levelFailed;
		_uiManager.levelFail.gameObject.SetActive(true);
		_uiManager.levelFail.PlayAnimations(false);
		AdMobManager._AdMobInstance.hideBannerAd();
	}
	void ShowUnlockAllPopUp()
	{
	}

	public void ShowLeaderBoard()
	{
		FindObjectOfType<Servicemanager>().ShowLeaderBoard();
	}

    void Update()
	{
		if (readTime)
		{
			gameTime = Time.time - startTimeofGame;
		}
		// This is skipped until the first hit. If targetHits is 0, the float division gives
		// infinity and all three stars light.
		if (currentHits != 0)
		{
			hitRatio = (float)currentHits / targetHits;
			// The thresholds are strict and nested. With targetHits 10, 3 hits (0.3) light one
			// star, 7 hits (0.7) light two, and 10 hits (1.0) light three. Stars are never turned
			// off here.
			if (hitRatio > 0.2f)
			{
				if (!_uiManager.stars[0].enabled)
				{
					_uiManager.stars[0].enabled = true;

				}
				if (hitRatio > 0.6f)
				{
					if (!_uiManager.stars[1].enabled)
					{
						_uiManager.stars[1].enabled = true;
					}

				}

				if (hitRatio > 0.9f)
				{
					if (!_uiManager.stars[2].enabled)
					{
						_uiManager.stars[2].enabled = true;
					}
				}

			}

		}



	}

}
