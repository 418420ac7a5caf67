/*
 * When enabled, seeds first-run PlayerPrefs defaults if the unlockedStars key is empty, then
 * copies the saved progress into StaticVariables.
 */
using UnityEngine;

public class UnlockSetter : MonoBehaviour
{
    private void OnEnable()
    {
        // GetString returns an empty string for a missing key, so seeding happens on first launch
        // or after that key is cleared.
        if (PlayerPrefs.GetString(playerprefsStrings.unlockedStars.ToString()) == string.Empty)
        {
            Debug.Log("Called Inside");
            // Seeds a string of 20 zero characters here and 5 for strength.
            PlayerPrefs.SetString(playerprefsStrings.unlockedStars.ToString(), "00000000000000000000");
            PlayerPrefs.SetString(playerprefsStrings.unlockedStrength.ToString(), "00000");
            PlayerPrefs.SetInt(playerprefsStrings.totalScore.ToString(), 0);
            PlayerPrefs.SetInt(playerprefsStrings.currentSelectedPower.ToString(), 0);
            PlayerPrefs.SetString(playerprefsStrings.tutoComplete.ToString(), "false");
            PlayerPrefs.SetString("IntroTextShown", "false");
            PlayerPrefs.SetInt(playerprefsStrings.normalEnemyDeadCount.ToString(), 0);
            PlayerPrefs.SetInt(playerprefsStrings.FatEnemyDeadCount.ToString(), 0);
        }
        StaticVariables.unlockedStars = PlayerPrefs.GetString(playerprefsStrings.unlockedStars.ToString());
        StaticVariables.unlockedStrength = PlayerPrefs.GetString(playerprefsStrings.unlockedStrength.ToString());
        // unlockedLevls is never seeded, so it reads 0 until something saves it.
        StaticVariables.unlockedLevels = PlayerPrefs.GetInt(playerprefsStrings.unlockedLevls.ToString());
        StaticVariables.totalScore = PlayerPrefs.GetInt(playerprefsStrings.totalScore.ToString());
        StaticVariables.currentPower = PlayerPrefs.GetInt(playerprefsStrings.currentSelectedPower.ToString());
        // After seeding this is "false", the same string TutorialManager compares tutoShown
        // against.
        StaticVariables.tutoShown = PlayerPrefs.GetString(playerprefsStrings.tutoComplete.ToString());
        StaticVariables.currentNormalEnemyDead = PlayerPrefs.GetInt(playerprefsStrings.normalEnemyDeadCount.ToString());
        StaticVariables.currentFatEnemyDead = PlayerPrefs.GetInt(playerprefsStrings.FatEnemyDeadCount.ToString());
    }
}
