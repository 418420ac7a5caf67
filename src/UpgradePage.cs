/*
 * Start loads the chosen character, its saved power and a level counter from PlayerPrefs and fills
 * the UI; PurchaseButton charges that character's next PowerCost entry and saves the new score and
 * level. The level key has no player index, so all characters share it.
 */
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class PlayerUpgrade
{
 public string PlayerName;
    public float currentPower;
    public int[] PowerCost;
}
public class UpgradePage : MonoBehaviour
{
    public Image PowerSliders;
    public PlayerUpgrade[] playerUp;
    public Text Playernames;
    int currentplayer;
    float currentPower;
    int powerNo;
    // Start is called before the first frame update
    void Start()
    {
        currentplayer = PlayerPrefs.GetInt("CurrentPlayer");
        currentPower = PlayerPrefs.GetFloat("CurrentPower"+currentplayer);
        // A missing key reads as 0, so a fresh install starts at the first PowerCost entry.
        powerNo = PlayerPrefs.GetInt("AveryPower");
        Playernames.text = playerUp[currentplayer].PlayerName;
        PowerSliders.fillAmount = currentPower;
    }

   public void PurchaseButton()
    {
        // The cost is spent and the level raised, up to the last PowerCost entry.
        if (powerNo < playerUp[currentplayer].PowerCost.Length && StaticVariables.totalScore >= playerUp[currentplayer].PowerCost[powerNo])
        {
            // Saving right after subtracting keeps the stored total in step with the in-memory
            // one.
            StaticVariables.totalScore -= playerUp[currentplayer].PowerCost[powerNo];
            PlayerPrefs.SetInt(playerprefsStrings.totalScore.ToString(), StaticVariables.totalScore);
            powerNo++;
            PlayerPrefs.SetInt("AveryPower",powerNo);

        }

      


    }
}
