using UnityEngine;

/// <summary>
/// Holds the level data and the strength costs for the menu, and shows the buy or the equip
/// button for the selected strength.
/// </summary>
public class MenuUnlockElementCheck : MonoBehaviour
{
    public static MenuUnlockElementCheck myScript;
    public levelsData[] levels;
    public int[] strengthCosts;
    public int selectedItem;
    public string activepage;

    void Awake()
    {
        myScript = this;
        // GameManager reads the level data from here in the fight scenes.
        StaticVariables._levelsData = levels;
    }

    /// <summary>
    /// unlockedStrength holds '1' at each owned strength's index.
    /// </summary>
    public void CheckUpdatesForCharacter()
    {
        bool owned = StaticVariables.unlockedStrength[selectedItem] == '1';
        MenuManager._instance.Btn_Buy.SetActive(!owned);
        MenuManager._instance.equipBtn.SetActive(owned);
    }
}
