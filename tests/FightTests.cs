/*
 * Tests of the fight scene that drive the game with typed input commands (taps and drags at screen
 * coordinates, waits in seconds, button presses, keys) and then check the game's singletons, saved
 * PlayerPrefs values, active pages and captured output. StartFight writes the save values first
 * and then enters the fight from the menu, and every test starts through it or through the same
 * Returning and StartAtMenu steps. Strike aims at the selected enemy's side of the screen.
 * FightUntil and StandUntil repeat strikes or waits up to a fixed count and then assert, so a
 * condition that is never met fails the test instead of hanging it. Some tests set GameManager
 * fields and call OnlevelComplete directly instead of fighting.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FightTests : GameTest
{
    /// <summary>Starts a level fight from the menu's start button, as a returning player.</summary>
    static void StartFight(int level = 0, int mode = 0)
    {
        Returning();
        // The unlock count and the Unlimit flag are saved before StartAtMenu, so the fight begins
        // with them, and the endless test passes mode 1.
        PlayerPrefs.SetInt("unlockedLevls", level);
        PlayerPrefs.SetInt("Unlimit", mode);
        StartAtMenu();
        Type("press Buttons OnStartFightButtonClick", "wait 0.5");
        Assert.Equal("Theme1", Scene);
    }

    static CharacterControl Fighter { get { return CharacterControl._instance; } }

    static EnemyCharacter Selected { get { return EnemyManager._instance.selectedEnemy; } }

    /// <summary>Kicks or punches toward the selected enemy, then waits out the swipe lock.</summary>
    static void Strike(bool kick, float pause = 0.5f)
    {
        // The selected enemy's side picks the screen half, x 300 for left and 900 for right, and
        // the right side is used when no enemy is selected. A kick is a horizontal drag out from x
        // 600, and a punch is a tap.
        bool left = Selected != null && Selected.fromLeft;
        Type(kick ? (left ? "drag 600 300 300 300" : "drag 600 300 900 300") : (left ? "click 300 300" : "click 900 300"), "wait " + pause);
    }

    /// <summary>Alternates kicks and punches; a longer pause between them leaves the enemy time to hit back.</summary>
    static void FightUntil(Func<bool> done, float pause = 0.5f)
    {
        // Even values of i kick and odd values punch. The cap of 300 strikes keeps a fight that
        // never ends from looping forever.
        for (int i = 0; i < 300 && !done(); i++) Strike(i % 2 == 0, pause);
        Assert.True(done());
    }

    /// <summary>Stands idle in the enemy's reach.</summary>
    static void StandUntil(Func<bool> done)
    {
        // 600 waits of 0.05 s allow up to 30 s of game time.
        for (int i = 0; i < 600 && !done(); i++) Type("wait 0.05");
        Assert.True(done());
    }

    static void WaitForAttacker()
    {
        // Polls up to 20 times at 0.5 s, so at most 10 s, until an enemy is selected and within
        // 1.5 units. It asserts nothing, so callers carry on even if no enemy arrives.
        for (int i = 0; i < 20 && (Selected == null || Vector3.Distance(Selected.transform.position, Fighter.transform.position) > 1.5f); i++)
            Type("wait 0.5");
    }

    [Fact]
    public void WinningALevelSavesScoreUnlockAndStars()
    {
        StartFight();
        FightUntil(() => GameManager._instance._state == gameState.levelCompleted);
        Type("wait 2");
        Assert.True(Active("LevelCompletePage"));
        // The total shown and saved is the level score plus 50. For example, a currentScore of 120
        // gives 170 on CompleteTotal, in Score and in BestScore.
        int total = GameManager._instance.currentScore + 50;
        Assert.Equal(total.ToString(), Find<Text>("CompleteTotal").text);
        Assert.Equal(total, Score);
        Assert.Equal(total, PlayerPrefs.GetInt("BestScore"));
        // Winning level 0 raises the unlock count from 0 to 1 and stores 3 stars under Level0.
        Assert.Equal(1, PlayerPrefs.GetInt("unlockedLevls"));
        Assert.Equal(3, PlayerPrefs.GetInt("Level0"));
        Assert.True(GameManager._instance.currentHits >= 50);
        // The Social stub prints each achievement report, so this line in output shows that
        // completion reported ACHIEVEMENT_ID_1 at 100.
        Assert.Contains("Achievement ACHIEVEMENT_ID_1 at 100%", output.ToString());
    }

    [Fact]
    public void ReplayingAnOlderLevelNeitherUnlocksNorLowersStarsAndTheBestIsTheSavedTotal()
    {
        // Level0 already has 3 stars and 5 levels are unlocked, so completing level 0 with 1 hit
        // out of 100 must leave both values as they are.
        PlayerPrefs.SetInt("Level0", 3);
        StartFight(5);
        // The saved total of 1000 is above the best of 500, so after completion the new Score,
        // which is above 1000, must also become BestScore.
        PlayerPrefs.SetInt("totalScore", 1000);
        PlayerPrefs.SetInt("BestScore", 500);
        // selectedLevel 0 while 5 levels are unlocked makes this completion a replay of an older
        // level.
        StaticVariables.selectedLevel = 0;
        GameManager._instance.currentHits = 1;
        GameManager._instance.targetHits = 100;
        // A 0.1 s wait runs some frames, and then OnlevelComplete is called directly without
        // fighting.
        Type("wait 0.1");
        GameManager._instance.OnlevelComplete();
        Assert.Equal(5, PlayerPrefs.GetInt("unlockedLevls"));
        Assert.Equal(3, PlayerPrefs.GetInt("Level0"));
        Assert.True(Score > 1000);
        Assert.Equal(Score, PlayerPrefs.GetInt("BestScore"));
    }

    /// <summary>
    /// With 10 target hits the thresholds are 2, 6 and 9. So 1 hit gives 0 stars, 3 hits reach 2
    /// but not 6 and give 1, 7 hits reach 6 but not 9 and give 2, and 10 hits give 3.
    /// </summary>
    [Theory]
    [InlineData(1, 0)]
    [InlineData(3, 1)]
    [InlineData(7, 2)]
    [InlineData(10, 3)]
    public void StarsLightAtAFifthThreeFifthsAndNineTenthsOfTheHits(int hits, int stars)
    {
        StartFight();
        GameManager._instance.targetHits = 10;
        GameManager._instance.currentHits = hits;
        Type("wait 0.1");
        GameManager._instance.OnlevelComplete();
        Assert.Equal(stars, PlayerPrefs.GetInt("Level0"));
    }

    [Fact]
    public void FinisherOnTheLastEnemySlowsTimeAndShiftsTheCamera()
    {
        StartFight();
        // Fights until one enemy remains with health above 0 but no more than one blow's damage,
        // standing off x 0 and within 1.5 units, so that the next strike is the finishing blow.
        FightUntil(() => EnemyManager._instance._enemies.Count == 1 && Fighter.selectedEnemyHealth <= Fighter.damage && Fighter.selectedEnemyHealth > 0 && Selected.transform.position.x != 0 && Math.Abs(Selected.transform.position.x) < 1.5f);
        bool left = Selected.fromLeft;
        // The input chosen depends on whether legCollider1 is active, and either way it aims at
        // the enemy's side.
        if (Fighter.legCollider1.activeSelf) Type(left ? "click 300 300" : "click 900 300");
        else Type(left ? "drag 600 300 300 300" : "drag 600 300 900 300");
        Assert.True(Time.timeScale < 1f);
        // The camera's yOffset becomes 4 for an enemy on the left and stays 0 for one on the
        // right.
        Assert.Equal(left ? 4f : 0f, CameraEffect._instance.yOffset);
        Assert.True(Fighter.takenSwipe);
        // 3 s lets the slowed finisher play out before the state must be levelCompleted.
        Type("wait 3");
        Assert.Equal(gameState.levelCompleted, GameManager._instance._state);
    }

    [Fact]
    public void RepeatedTapsToOneSideEachLandButABlowDuringTheReactionDoesNot()
    {
        StartFight();
        WaitForAttacker();
        int before = GameManager._instance.currentHits;
        // Each of four punches to the same side must register, adding at least 4 hits.
        for (int i = 0; i < 4; i++) Strike(false);
        Assert.True(GameManager._instance.currentHits - before >= 4);
        Type("wait 0.1");
        float health = Selected.healthVal;
        // Two hits in a row lower health by only 1, so the second one, landing during the first
        // one's reaction, does not count.
        Selected.GotHit(kicks.LegMiddle3, 1);
        Selected.GotHit(kicks.LegMiddle3, 1);
        Assert.Equal(health - 1, Selected.healthVal);
    }

    [Fact]
    public void NoFinisherWhileAnotherEnemyIsLeft()
    {
        StartFight();
        WaitForAttacker();
        // Health 1 would allow a finisher on the last enemy, but with another enemy left, time
        // must stay at 1 (to one decimal place) and the kick must not be BackFlipHit.
        Fighter.selectedEnemyHealth = 1;
        Strike(true);
        Assert.Equal(1f, Time.timeScale, 1);
        Assert.NotEqual(kicks.BackFlipHit, Fighter.selectedKick);
    }

    [Fact]
    public void EnemyHitsTakeHealthDividedByTheShield()
    {
        StartFight(9);
        // A shield of 3 turns the expected loss into 11 / 3, which is int division equal to 3, so
        // health must be maxHealth minus 3.
        GameManager._instance.currentShield = 3;
        StandUntil(() => Fighter.playerhealthVal < Fighter.maxHealth);
        Assert.Equal(Fighter.maxHealth - 11 / 3, Fighter.playerhealthVal);
        // The health bar fill is compared with current over max health, to 3 decimal places.
        Assert.Equal(Fighter.playerhealthVal / Fighter.maxHealth, Find<Image>("PlayerHealth").fillAmount, 3);
    }

    [Fact]
    public void DefeatWithoutAVideoShowsTheFailPage()
    {
        StartFight(39);
        // With no network reachability, defeat is expected to go to the fail page without offering
        // the video.
        Application.internetReachability = NetworkReachability.NotReachable;
        // Pauses of 1.5 s between strikes give the enemy time to win.
        FightUntil(() => GameManager._instance._state == gameState.levelFailed, 1.5f);
        Type("wait 0.1");
        Assert.True(Active("LevelFailPage"));
        Assert.True(Active("LevelFailed"));
        Assert.False(Active("EndlessOver"));
        Assert.True(Score > 0);
        Assert.Equal(GameManager._instance.currentScore.ToString(), Find<Text>("FailReward").text);
        Assert.Equal(GameManager._instance.currentScore, Score);
        Assert.Equal(playercharacterState.dead, Fighter._state);
        Assert.Contains("Ad: interstitial shown", output.ToString());
        // The leaderboard report is expected to carry 0, even though the saved Score checked above
        // is positive.
        Assert.Contains("Score 0 reported to YOUR_LEADERBOARD_ID", output.ToString());
    }

    [Fact]
    public void DefeatWithAVideoOffersItAndWatchingRevives()
    {
        StartFight(39);
        // Reachability is left as it is here, unlike the test above, and standing idle must lead
        // to the video page.
        StandUntil(() => Active("ContinueVideoPage"));
        Assert.True(Fighter.playerhealthVal <= 15);
        Assert.False(GameManager.usecontrol);
        Type("press Buttons videocontinue", "wait 0.1");
        Assert.False(Active("ContinueVideoPage"));
        Assert.True(Active("PlayArea"));
        Assert.Equal(Fighter.maxHealth, Fighter.playerhealthVal);
        Assert.Equal(gameState.playing, GameManager._instance._state);
        Assert.True(GameManager.usecontrol);
    }

    [Fact]
    public void ClosingTheVideoFailsTheLevel()
    {
        StartFight(39);
        StandUntil(() => Active("ContinueVideoPage"));
        Type("press Buttons Videoclose", "wait 0.1");
        Assert.True(Active("LevelFailPage"));
        Assert.Equal(playercharacterState.dead, Fighter._state);
    }

    [Fact]
    public void SwipingDownBlocksAnEnemyHitForASecond()
    {
        StartFight(39);
        WaitForAttacker();
        // After an extra second, a punch and then a downward drag on the enemy's side must switch
        // the fighter's tag to Block.
        Type("wait 1");
        float health = Fighter.playerhealthVal;
        Strike(false);
        int hits = GameManager._instance.currentHits;
        Type(Selected.fromLeft ? "drag 300 400 300 100" : "drag 900 400 900 100");
        Assert.Equal("Block", Fighter.tag);
        // The block swipe must add no hit.
        Assert.Equal(hits, GameManager._instance.currentHits);
        // Health must hold through 0.8 s, and the tag must be Player again by 1.1 s, so a block
        // lasts about a second.
        Type("wait 0.8");
        Assert.Equal(health, Fighter.playerhealthVal);
        Type("wait 0.3");
        Assert.Equal("Player", Fighter.tag);
    }

    [Fact]
    public void TutorialPromptsInOrderAndLetsOnlyThePromptedInputThrough()
    {
        Returning();
        PlayerPrefs.SetString("tutoComplete", "false");
        StartAtMenu();
        // 3 s lets the first tutorial prompt appear.
        Type("press Buttons OnStartFightButtonClick", "wait 3");
        Text prompt = Find<Text>("TutorialText");
        Assert.Equal("Tap On Screen Right To Hit", prompt.text);
        // A tap on the left while a right tap is prompted must not advance the prompt.
        Type("click 300 300", "wait 0.6");
        Assert.Equal("Tap On Screen Right To Hit", prompt.text);
        // Each step is the input the current prompt asks for, and prompts[i] is the prompt
        // expected after steps[i]. The final empty prompt follows the block swipe, and the
        // tutorial is then marked complete.
        string[] steps = { "click 900 300", "drag 600 300 900 300", "drag 600 300 900 500", "click 300 300",
            "drag 600 300 300 300", "drag 600 300 300 500", "drag 600 100 600 400", "drag 600 400 600 100" };
        string[] prompts = { "Swipe Right For Low Kick", "Swipe RightUp for high Kick", "Tap On Screen Left To Hit",
            "Swipe Left For Low Kick", "Swipe LeftUp for high Kick", "Swipe Up", "Swipe Down to block", "" };
        for (int i = 0; i < steps.Length; i++)
        {
            Type(steps[i], "wait 1.2");
            Assert.Equal(prompts[i], prompt.text);
        }
        Assert.Equal("true", PlayerPrefs.GetString("tutoComplete"));
        Assert.Equal("true", StaticVariables.tutoShown);
        // The tutorial enemy must end about 4 units from x 0, checked to one decimal place.
        Assert.Equal(4f, Math.Abs(GameObject.Find("TutorialEnemy").transform.position.x), 1);
    }

    [Fact]
    public void EndlessModeSpawnsEveryTenSecondsAndNeverCompletes()
    {
        // Mode 1 sets Unlimit for endless play, and a shield of 5 divides incoming damage while
        // enemies gather.
        StartFight(0, 1);
        GameManager._instance.currentShield = 5;
        Assert.True(Active("Level40"));
        Assert.False(Active("Strip2"));
        Type("wait 1");
        // One enemy must be present after 1 s and two after 11 s.
        Assert.Single(GameObject.FindGameObjectsWithTag("Enemy"));
        Type("wait 10");
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Enemy").Length);
        FightUntil(() => GameManager._instance.enemydefeated >= 1);
        Assert.Equal(gameState.playing, GameManager._instance._state);
        Application.internetReachability = NetworkReachability.NotReachable;
        // A hit of 1000 ends the run, and with no reachability the endless game-over page must
        // show instead of the level-failed page.
        Fighter.GotHit(1000);
        Type("wait 0.1");
        Assert.True(Active("EndlessOver"));
        Assert.False(Active("LevelFailed"));
    }

    [Fact]
    public void PauseResumeReplayAndBackToMenu()
    {
        StartFight();
        Type("press Buttons OnPauseClick", "wait 0.2");
        // Pausing stops time and disables input, and Escape then alternates between resuming and
        // pausing.
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Active("PausePage"));
        Assert.False(GameManager.usecontrol);
        Type("key Escape");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Active("PlayArea"));
        Type("key Escape");
        Assert.True(Active("PausePage"));
        Type("press Buttons OnUnPause", "wait 0.1");
        Assert.True(GameManager.usecontrol);
        Type("press Buttons OnReplay", "wait 0.1");
        Assert.Equal("Theme1", Scene);
        // Replay must reload Theme1 with the hit count back at 0.
        Assert.Equal(0, GameManager._instance.currentHits);
        Type("press Buttons OnMenuClick", "wait 0.5");
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void NextLevelOpensTheFactsPanelThenTheNextLevelsWay()
    {
        StartFight();
        GameManager._instance.OnlevelComplete();
        Type("wait 2");
        // Next first opens the facts panel, and its close button must appear only after about 5 s.
        Type("press CheckForNext CheckForWhatNext");
        Assert.True(Active("FactsPanel"));
        Assert.False(Active("FactClose"));
        Type("wait 5.1");
        Assert.True(Active("FactClose"));
        int before = Score;
        // Releasing the share reward must add FightingFacts.ShareReward to the score.
        Type("press FightingFacts ReleaseReward", "press FightingFacts ReleaseHere");
        Assert.True(Active("RewardPanel"));
        Assert.Equal(before + Find<FightingFacts>("FightingFacts").ShareReward, Score);
        Type("press Buttons LevelCompleteNext", "wait 1");
        Assert.Equal("Menu", Scene);
        Assert.True(Active("LevelSelPage") || Active("PlayerSelectPage"));
        // After Next from level 0, the menu must open on level selection or player selection with
        // level 1 selected.
        Assert.Equal(1, StaticVariables.selectedLevel);
    }

    [Fact]
    public void CameraFollowsAndTheEffectsMove()
    {
        StartFight();
        Transform camera = GameObject.Find("Main Camera").transform;
        Vector3 before = camera.position;
        Transform fan = GameObject.Find("HelicopterFan").transform;
        Light light = Find<Light>("Directional Light");
        bool lit = light.enabled;
        bool toggled = false;
        // Up to 30 waits of 0.1 s, so 3 s, for the directional light to switch on or off.
        for (int i = 0; i < 30 && !toggled; i++)
        {
            Type("wait 0.1");
            toggled = light.enabled != lit;
        }
        Assert.True(toggled);
        Assert.NotEqual(before, camera.position);
        // The camera must end closer than it started to the point offset (0, 2, -6) from the
        // fighter.
        Assert.True(Vector3.Distance(camera.position, Fighter.transform.position + new Vector3(0, 2, -6)) < Vector3.Distance(before, Fighter.transform.position + new Vector3(0, 2, -6)));
        // The helicopter fan must have turned about its y axis.
        Assert.NotEqual(0f, fan.eulerAngles.y);
    }
}
