/*
 * Shows a share offer with a reward amount and adds that reward to the saved total score. OnEnable
 * picks the reward from Rewards and writes it into both texts. ReleaseReward moves this object far
 * out of view and shows RewardObj, and ReleaseHere credits the reward. Start stores the instance
 * in the static myScript.
 */
using UnityEngine.UI;
using UnityEngine;

public class FightingFacts : MonoBehaviour
{
    public static FightingFacts myScript;
    public Text MyFact;

    public Text RewarsText;
    public Text RewardCollectText;

    public int ShareReward;
    public GameObject RewardObj;

    string[] Facts = new string[]{"UFC is the largets Fighting Promotion Company in the World.",
        "Ultimate Fighting Championship is the Full Form Of UFC",
    "The first Ultimate Fighting Championship event was held on November 12, 1993 at the McNichols Sports Arena in Denver, Colorado.",
        "First UFC used an eight-man tournament format, with the winner receiving $50,000.",
    "Royce Gracie won the first UFC tournament by defeating Gerard Gordeau.",
        "The Ultimate Fighter is an American reality television series and MMA competition produced by Fox Sports 1 and the UFC.",
    "The first Episode of The Ultimate Fighter Series named as,"
    +" The Quest Begins ,debuted on January 17, 2005.",
    "Forrest Griffin, the winner of first season of The Ultimate Fighter, was a former Georgia police officer."};

    /// <summary>
    /// All six entries are 200, so the pick gives 200 unless the inspector changes the array.
    /// </summary>
    public int[] Rewards = new int[]{200, 200,200,200,200,200};
    void Start()
    {
        myScript = this;
    }

    private void OnEnable()
    {
        // The int Random.Range excludes its upper bound, so Length lets every entry be picked.
        ShareReward = Rewards[Random.Range(0, Rewards.Length)];
        RewarsText.text = "Share and Get        " + ShareReward + "!";
        RewardCollectText.text = "Collect the Reward of\n" + ShareReward;
    }

    public void ReleaseReward()
    {
        // Moving the object 10000 units away leaves it active, so OnEnable does not run again and
        // the reward amount stays the same.
        gameObject.transform.position = new Vector3(10000, 10000, 10000);
        RewardObj.gameObject.SetActive(true);
    }

    public void ReleaseHere()
    {
        // Each call adds the reward again to the saved total.
        StaticVariables.totalScore = PlayerPrefs.GetInt(playerprefsStrings.totalScore.ToString()) + ShareReward;
        // Saved under the totalScore key, so the credited reward persists across sessions.
        PlayerPrefs.SetInt(playerprefsStrings.totalScore.ToString(), StaticVariables.totalScore);
    }
    void Update()
    {

    }
}
