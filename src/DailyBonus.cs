/*
 * Runs a daily reward track with a wait between claims, plus a separate one-time 200-point claim.
 * OnEnable redraws every slot from two PlayerPrefs values, the current day index and the tick
 * count of the last claim. Update checks the wait each frame to unlock the current slot or fill
 * its progress image. chestclicked saves the new claim time and day before it calls OnEnable
 * again, because OnEnable reloads both values from PlayerPrefs.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
public class DailyBonus : MonoBehaviour {


    /// <summary>
    /// DateTime ticks (100 ns units) of the last claim, parsed from the saved string.
    /// </summary>
    ulong lastChestOpen;
    public int CurrentDay;
    public int[] Rewards;
    public Button[] Buts;
    public Text[] PriseText;
    public Text onetext;

    public GameObject locked;
    /// <summary>
    /// Wait between claims in milliseconds, so 5000 means five seconds.
    /// </summary>
    public float towaittime = 5000f;

    private void OnEnable()
    {
        // A value of cl above zero means the one-time bonus from chectchick1 was already taken.
        if (PlayerPrefs.GetInt("cl") > 0)
        {
            onetext.text = "Collected";
            locked.gameObject.SetActive(true);
        }
        else
        {
            onetext.text = "Collect";
            locked.gameObject.SetActive(false);

        }
        foreach (Text t in PriseText)
        {
            t.transform.parent.GetChild(1).GetComponent<SC_TrignometricScale>().enabled = false;
        }
        // On the first run the track starts at day 0 and the wait counts from now, so even the
        // first slot must wait towaittime.
        if (PlayerPrefs.GetInt("first") < 1)
        {
            PlayerPrefs.SetInt("CuerrentDay", 0);
            PlayerPrefs.SetString("LastChestOpen", System.DateTime.Now.Ticks.ToString());
            PlayerPrefs.SetInt("first", 1);
        }
        lastChestOpen = ulong.Parse(PlayerPrefs.GetString("LastChestOpen"));
        CurrentDay = PlayerPrefs.GetInt("CuerrentDay");
        PriseText[CurrentDay].transform.parent.GetChild(1).GetComponent<SC_TrignometricScale>().enabled = true;
        // While waiting, every slot is locked and child 5 is shown on each slot. When ready, only
        // the current day's button can be pressed.
        if (!IsChestReady())
        {
            for (int i = 0; i < Rewards.Length; i++)
            {
                Buts[i].interactable = false;
                Buts[i].transform.parent.GetChild(5).transform.gameObject.SetActive(true);
            }
        }
        else
        {
            for (int i = 0; i < Rewards.Length; i++)
            {
                Buts[i].interactable = false;
            }
            Buts[CurrentDay].interactable = true;
        }
        if (CurrentDay > 0)
        {
            for (int i = 0; i < CurrentDay; i++)
            {
                PriseText[i].text = "Collected";
                Buts[i].interactable = false;
                PriseText[i].transform.parent.GetChild(5).transform.gameObject.SetActive(true);
            }
        }
        if (CurrentDay == 0)
        {
            PriseText[0].transform.parent.GetChild(5).transform.gameObject.SetActive(false);
        }
        PriseText[CurrentDay].transform.parent.GetChild(5).transform.gameObject.SetActive(false);
        // Slots from the current day on show no text until Update writes Collect or Wait for the
        // current one.
        for (int i = CurrentDay; i < PriseText.Length; i++)
        {
            PriseText[i].text = string.Empty;
        }
    }
    void Update()
    {
        if (!Buts[CurrentDay].IsInteractable())
        {
            if (IsChestReady())
            {
                Buts[CurrentDay].interactable = true;
                PriseText[CurrentDay].text = "Collect";
            }
            else
            {
                PriseText[CurrentDay].text = "Wait";
                // Fill is elapsed time over the wait, so 2500 ms out of 5000 gives 0.5.
                ulong diff = ((ulong)DateTime.Now.Ticks - lastChestOpen);
                ulong elapsedMs = diff / TimeSpan.TicksPerMillisecond;
                      PriseText[CurrentDay].transform.parent.GetChild(2).transform.GetComponent<Image>().fillAmount = elapsedMs/ towaittime;
            }
        }
    }
    public void chectchick1()
    {
        if (PlayerPrefs.GetInt("cl") > 0)
        {
            locked.gameObject.SetActive(true);
        }
        else
        {
            PlayerPrefs.SetInt(playerprefsStrings.totalScore.ToString(), PlayerPrefs.GetInt(playerprefsStrings.totalScore.ToString()) + 200);
                PlayerPrefs.SetInt("cl", 1);
            locked.gameObject.SetActive(true);
            onetext.text = "Collected";
        }
    }
    public void chestclicked()
    {
        Buts[CurrentDay].interactable = false;
        lastChestOpen = (ulong)System.DateTime.Now.Ticks;
        PlayerPrefs.SetString("LastChestOpen", System.DateTime.Now.Ticks.ToString());
        PlayerPrefs.SetInt(playerprefsStrings.totalScore.ToString(), PlayerPrefs.GetInt(playerprefsStrings.totalScore.ToString()) +Rewards[CurrentDay]);
        
        // The day wraps around. With seven rewards, day 6 moves on to day 0.
        PlayerPrefs.SetInt("CuerrentDay", (PlayerPrefs.GetInt("CuerrentDay") + 1) % Rewards.Length);
        CurrentDay = PlayerPrefs.GetInt("CuerrentDay");
        PriseText[CurrentDay].transform.parent.GetChild(5).transform.gameObject.SetActive(false);
        OnEnable();
    }
    private bool IsChestReady()
    {
        ulong diff = ((ulong)DateTime.Now.Ticks - lastChestOpen);
        ulong elapsedMs = diff / TimeSpan.TicksPerMillisecond;
        // The chest is ready only once the elapsed time passes the wait. For example, 6000 ms
        // against 5000 leaves -1 s, so it returns true.
        float secondsLeft = (towaittime - elapsedMs) / 1000.0f;

        if (secondsLeft < 0)
            return true;
        return false;
    }
}
