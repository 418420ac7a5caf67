/*
 * Saves the chosen mode as the Unlimit PlayerPrefs flag, 0 for levels and 1 for unlimited, and
 * sends a tracker event.
 */
using UnityEngine;

public class gameModeSelection : MonoBehaviour {

	public void LevelModeSelect()
    {
        PlayerPrefs.SetInt("Unlimit", 0);
        Kochava.Tracker.SendEvent("Level Mode Selected");
    }

    public void UnlimitedMode()
    {
        PlayerPrefs.SetInt("Unlimit", 1);
        Kochava.Tracker.SendEvent("Unlimited mode selected");
    }

}
