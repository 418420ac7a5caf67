/// <summary>
/// One level's goals and prize: enemies to defeat, seconds, hits and the reward.
/// </summary>
[System.Serializable]
public class levelsData
{
    public int target;
    public int hits;
    public int reward;
    public int time;
}
