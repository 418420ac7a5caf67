/*
 * Handles the Next button after a level: CheckForWhatNext either shows a fact panel, hiding its
 * close control for five seconds, or advances through Buttons. It then flags the Track, shows an
 * interstitial when an ad manager exists and sends an analytics event.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckForNext : MonoBehaviour
{
    /// <summary>
    /// Points at the most recently awakened instance.
    /// </summary>
    public static CheckForNext myScript;
    public float TimeDelay;
    public bool Is_FactShow;
    public GameObject is_factclose;
    public GameObject FactObj;
    public int[] Rewards;
    [HideInInspector]
    public bool Is_CameFromFactShare;
    public Text TotalScore;

    void Awake()
    {
        myScript = this;
    }

    void Start()
    {
        print("StaticVariables.selectedLevel : " + StaticVariables.selectedLevel);
        // Fixed at 240 on every start, overriding the Inspector value.
        TimeDelay = 240.0f;
        Is_CameFromFactShare = false;
    }

    void Update()
    {
        if (StaticVariables.selectedLevel == 1)
        {
            if (!PlayerPrefs.HasKey("ShareFactFirst"))
            {
            }
            else
            {
                if (!Is_FactShow)
                {
                }
            }

        }
        else if (StaticVariables.selectedLevel > 1)
        {
            if (!Is_FactShow)
            {
            }
        }
    }

    public void CheckForWhatNext()
    {
        if (Is_FactShow)
        {
            FactObj.gameObject.SetActive(true);

            is_factclose.SetActive(false);
            // closeshow brings the close control back after 5 seconds.
            Invoke("closeshow", 5);
        }
        else
        {
            Buttons.myScript.LevelCompleteNext();
        }
        FindObjectOfType<Track>().nextClicked = true;
        if (AdMobManager._AdMobInstance != null)
        {

            AdMobManager._AdMobInstance.showInterstitial();

        }

        Kochava.Tracker.SendEvent("Next Level button Pressed");
    }

    void closeshow()
    {
        is_factclose.SetActive(true);
        CancelInvoke("closeshow");
    }
}
