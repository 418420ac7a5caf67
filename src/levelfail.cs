/*
 * Fills in the failure screen each time it is enabled. The Unlimit flag picks the panel and the
 * tracker event. It then shows stats from GameManager._instance, adds the round's score to the
 * saved total, shows an interstitial ad, and submits the number of enemies defeated to a
 * leaderboard.
 */
using UnityEngine;
using UnityEngine.UI;

public class levelfail : MonoBehaviour {
public GameObject Unlobj;
public GameObject Levelobj;
	int totalScore = 0;
    public Text time;
    public Text reward;
    public Text hits;
    public Text target;
	// Use this for initialization
	void OnEnable () {
        

        if (PlayerPrefs.GetInt("Unlimit") > 0)
        {
            Unlobj.SetActive(true);
            Levelobj.SetActive(false);
            Kochava.Tracker.SendEvent("Level Fail After Endless Brawl");
        }
        else
        {
            Unlobj.SetActive(false);
            Levelobj.SetActive(true);
            Kochava.Tracker.SendEvent("Level Fail Level Mode");
        }
        // The test is strictly greater, so a score of exactly 30 does not unlock the achievement.
        if (GameManager._instance.currentScore>30)
        {
            Kochava.Tracker.SendEvent("Achievement Unlocked FightClubAchievements.achievement_fight_master ");
           
           
            FindObjectOfType<Servicemanager>().Unlockachioevement("YOUR_ACHIEVEMENT_ID");
        }
        // Shows whole seconds since the scene loaded, so 12.6 becomes "13Sec".
        time.text= Mathf.RoundToInt(Time.timeSinceLevelLoad).ToString()+"Sec";
        reward.text = GameManager._instance.currentScore.ToString();
        hits.text = GameManager._instance.currentHits.ToString();
        target.text = GameManager._instance.enemydefeated.ToString();
        // This runs on every enable, so each activation adds currentScore to the saved total
        // again.
        PlayerPrefs.SetInt(playerprefsStrings.totalScore.ToString(), PlayerPrefs.GetInt(playerprefsStrings.totalScore.ToString())+GameManager._instance.currentScore);
        AdMobManager._AdMobInstance.showInterstitial();
         FindObjectOfType<Servicemanager>().AddScoreToLeaderboard(GameManager._instance.enemydefeated, "YOUR_LEADERBOARD_ID");
	}
}
