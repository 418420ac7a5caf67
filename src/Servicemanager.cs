using UnityEngine;

/// <summary>
/// Signs in to the games service at start, then shows achievements and the leaderboard and
/// reports unlocked achievements and scores. Lives through scene loads.
/// </summary>
public class Servicemanager : MonoBehaviour
{
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        Social.localUser.Authenticate(success => Debug.Log("Signed in: " + success));
    }

    public void ShowAchievement()
    {
        Social.ShowAchievementsUI();
    }

    public void ShowLeaderBoard()
    {
        Social.ShowLeaderboardUI();
    }

    public void Unlockachioevement(string id)
    {
        Social.ReportProgress(id, 100.0, success => { });
    }

    public void AddScoreToLeaderboard(int score, string leaderboardId)
    {
        Social.ReportScore(score, leaderboardId, success => { });
    }
}
