/*
 * Shows and sells power upgrades for the character chosen in MenuManager. OnEnable saves that
 * index and calls Updateinfo, which reloads the level from the "Player" plus index key and draws
 * its price and bar. BuyPow charges the price, raises that saved level and calls Updateinfo again
 * to pick it up. The level counts as full at the last powers index.
 */
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class CharacterUpgrade
{
    /// <summary>
    /// powers holds a bar fill per level and PowerPrise the cost charged at each level, both
    /// indexed by currentpow.
    /// </summary>
    public float[] powers;
    public int[] PowerPrise;
    public int currentpow;
    public string PlayerName;

}

public class newscript : MonoBehaviour
{
    public CharacterUpgrade[] charUpgrade;
    public Image image;
    public Text Prise, playername;
    public int currentplayer;
    public GameObject BuyButton;
   void OnEnable()
    {
        currentplayer = MenuManager._instance.indexplayer;
        PlayerPrefs.SetInt("CurrentPlayer", currentplayer);
        Updateinfo();
        playername.text = charUpgrade[currentplayer].PlayerName;

        if(charUpgrade[currentplayer].currentpow>=charUpgrade[currentplayer].powers.Length-1)
        {
            BuyButton.SetActive(false);
            Prise.text = "Full";
        }
                  
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void BuyPow()
    {
        if (charUpgrade[currentplayer].currentpow >= charUpgrade[currentplayer].powers.Length - 1)
            return;

        // Example: at level 1 with PowerPrise {100, 200, ...} and a score of 250, 200 is spent, 50
        // remains and the saved level becomes 2.
        if (StaticVariables.totalScore >= charUpgrade[currentplayer].PowerPrise[charUpgrade[currentplayer].currentpow])
        {
            StaticVariables.totalScore -= charUpgrade[currentplayer].PowerPrise[charUpgrade[currentplayer].currentpow];
            PlayerPrefs.SetInt(playerprefsStrings.totalScore.ToString(), StaticVariables.totalScore);
            // Keeps a running total of score spent on all upgrades.
            PlayerPrefs.SetInt("Pow", PlayerPrefs.GetInt("Pow") + charUpgrade[currentplayer].PowerPrise[charUpgrade[currentplayer].currentpow]);
            Kochava.Tracker.SendEvent("Power Upgrade for Player NO " + charUpgrade[currentplayer].PlayerName);
            PlayerPrefs.SetInt("Player" + currentplayer, PlayerPrefs.GetInt("Player" + currentplayer) + 1);
      
            Updateinfo();
        }

    }

    void Updateinfo()
    {

		// An in-memory level of 3 or more skips the reload, so the shown price and bar stay as
		// they were.
		if (charUpgrade [currentplayer].currentpow >= 3) {

			return;
		}
        charUpgrade[currentplayer].currentpow = PlayerPrefs.GetInt("Player" + currentplayer);

        if (charUpgrade[currentplayer].currentpow  > 3)
            return;
		Prise.text = charUpgrade [currentplayer].PowerPrise [charUpgrade[currentplayer].currentpow].ToString();
		image.fillAmount = charUpgrade [currentplayer].powers [charUpgrade[currentplayer].currentpow];

        // Checked on the level just loaded, so a buy that reaches the top hides the buy button.
        if (charUpgrade[currentplayer].currentpow >= charUpgrade[currentplayer].powers.Length-1)
        {

            BuyButton.SetActive(false);
            Prise.text = "Full";
        }

		// Also copies the level to a fixed per-character key for indices 0 to 4; any other index
		// stores nothing here.
		switch (currentplayer) {

		case 0:
			PlayerPrefs.SetInt ("Ritesh", charUpgrade [0].currentpow);
			break;
		case 1:
			PlayerPrefs.SetInt ("Zayed", charUpgrade [1].currentpow);
			break;
		case 2:
			PlayerPrefs.SetInt ("Dino", charUpgrade [2].currentpow);
			break;
		case 3:
			PlayerPrefs.SetInt ("Sohail", charUpgrade [3].currentpow);
			break;
		case 4:
			PlayerPrefs.SetInt ("Sunil", charUpgrade [4].currentpow);
			break;

		}


    }
}
