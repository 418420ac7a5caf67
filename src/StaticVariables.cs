/*
 * Static game state that lasts across scene loads but is not saved on its own. UnlockSetter loads
 * several fields from PlayerPrefs, TutorialManager reads and sets tutoShown, and UiManager reads
 * and flips soundVal. Any value not written back to PlayerPrefs is lost when the app closes.
 */
using UnityEngine;
using UnityEngine.iOS;
using UnityEngine.Purchasing;

public static class StaticVariables
{
    public static bool forMobile;
    public static bool multiPlayerGame;
    public static bool introShown;
    /// <summary>
    /// When true, the game is muted: UiManager sets the volume to 0 for true and to 1 for false.
    /// </summary>
    public static bool soundVal;
    public static int selectedLevel;
    public static int selectedThemeNumber;
    public static int totalScore;
    public static int unlockedLevels;
    public static int currentJacket;
    public static int currenttattoo;
    public static int currentglouse;
    public static int currentPower;
    public static int currentNormalEnemyDead;
    public static int currentFatEnemyDead;
    public static levelsData[] _levelsData;

    public static string unlockedStars;
    public static string unlockedGloues;
    public static string unlockedStrength;
    public static string unlockedtattoos;
    public static string unlockedJackets;
    public static string tutoShown;
    public static string _dailyBonusDaysCount;
    public static string _dailyBonusStrin;
    public static string _dailyBonusClaimed;
    public static bool isDailyBonusAvaliable;
}
