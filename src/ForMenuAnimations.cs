/*
 * Drives the opening and closing of one menu page, chosen by the inspector's Pages value.
 * PlayAnimations is the entry point. For most pages, a reverse call only deactivates this object.
 * A forward call records the page as MenuManager's current page and may start iTween value tweens,
 * whose updates are sent by name (ChangeAlphaVal, FillAmount) to this same object. The
 * level-complete and level-fail pages ignore the reverse flag. Two static counters, shared by
 * every instance, count how often the upgrade and theme pages are opened.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class ForMenuAnimations : MonoBehaviour
{

    public Pages _page;
    /// <summary>
    /// Static, so one count is shared by every instance; it counts forward opens of the upgrade
    /// page.
    /// </summary>
    public static int UpgradePageCount = 0;
    public static int ThemePageCount = 0;
    public GameObject UpgaradePopUp;
    /// <summary>
    /// reverse true means closing. For every page except levelComplete and levelFail, closing only
    /// deactivates this object and runs no tween. A _page value with no matching case does nothing.
    /// </summary>
    public void PlayAnimations(bool reverse)
    {
        switch (_page)
        {
            case Pages.Menu:
                if (reverse)
                {
                    gameObject.SetActive(false);
                }
                else
                {
                    OnMenuPageCall();
                }
                break;
            case Pages.Settings:
                if (reverse)
                {
                    gameObject.SetActive(false);
                }
                else
                {
                    OnSettingsPageCall();
                }
                break;
            case Pages.Store:
                if (reverse)
                {
                    gameObject.SetActive(false);
                }
                else
                {
                    OnStorePageCall();
                }
                break;

            case Pages.ThemeSelection:
                if (reverse)
                {
                    gameObject.SetActive(false);
                }
                else
                {
                    OnThemeSelctionCall();
                }
                break;
            case Pages.LevlSelection:
                if (reverse)
                {
                    gameObject.SetActive(false);
                }
                else
                {
                    OnLevelSelPageCall();
                }
                break;
            case Pages.Upgrades:
                if (reverse)
                {
                    gameObject.SetActive(false);
                }
                else
                {
                    OnUpgradePageCall();
                }
                break;
            // There is no reverse check here, so both directions run the level-complete fade.
            case Pages.levelComplete:
                OnLevelCompleteCall();
                break;
            case Pages.levelFail:
                OnLevelFailCall();
                break;
            case Pages.coinStore:
                if (reverse)
                {
                    gameObject.SetActive(false);
                }
                else
                {
                    // The coin store starts no tween; opening it only records it as the current
                    // page.
                    MenuManager._instance._currentPage = Pages.coinStore;
                }
                break;
        }
    }
    void OnLevelCompleteCall()
    {
        // The time scale is restored to 1 first because iTween's time and delay follow scaled time
        // by default, so at a scale of 0 the fade would not advance. The alpha goes from 0 to 1
        // over 1 second after a 1-second wait.
        Time.timeScale = 1f;
        iTween.ValueTo(gameObject, iTween.Hash("from", 0,
                                  "to", 1,
                                  "onupdate", "ChangeAlphaVal",
                                   "time", 1, "delay", 1));
    }
    void OnLevelFailCall()
    {  
        
    }
    public void OnMenuPageCall()
    {
        MenuManager._instance._currentPage = Pages.Menu;
    }
    void OnSettingsPageCall()
    {
        MenuManager._instance._currentPage = Pages.Settings;
        // This is the same 1-second fade-in after a 1-second delay as level complete, but the time
        // scale is left unchanged.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0,
                                  "to", 1,
                                  "onupdate", "ChangeAlphaVal",
                                   "time", 1, "delay", 1));
    }
    void OnLevelSelPageCall()
    {
        MenuManager._instance._currentPage = Pages.LevlSelection;
    }
    /// <summary>
    /// Deactivates the page, then schedules a method named After on this component to run 0.8
    /// seconds later.
    /// </summary>
    void OnLevelSelPageReverse()
    {
        gameObject.SetActive(false);
        Invoke("After", 0.8f);
    }
    void OnStorePageCall()
    {
        
    }
    /// <summary>
    /// Undoes the store opening: fill and alpha both tween from 1 to 0 over 0.3 seconds, and the
    /// fill uses linear easing.
    /// </summary>
    void OnStorePageReverse()
    {
        gameObject.SetActive(false);
        iTween.ValueTo(gameObject, iTween.Hash("from", 1,
                                "to", 0,
                                "onupdate", "FillAmount",
                                 "time", 0.3, "easeType", iTween.EaseType.linear));
        iTween.ValueTo(gameObject, iTween.Hash("from", 1,
                                 "to", 0,
                                 "onupdate", "ChangeAlphaVal",
                                  "time", 0.3));
    }


    void OnUpgradePageCall()
    {
        MenuManager._instance._currentPage = Pages.Upgrades;
        // On the fifth forward open the count reaches 5. The pop-up is shown only if at least 3
        // levels are unlocked, and the count resets to 0 either way, so the next check comes five
        // opens later.
        UpgradePageCount++;
        if (UpgradePageCount == 5)
        {
            if(StaticVariables.unlockedLevels >= 3)
            {
                UpgaradePopUp.gameObject.SetActive(true);
            }
            UpgradePageCount = 0;
        }
        // The fill starts at 1.5 seconds and ends at 1.8 seconds. The alpha fade runs from 1 to 2
        // seconds, so the fill begins halfway through it.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0,
                                "to", 1,
                                "onupdate", "FillAmount",
                                 "time", 0.3f, "delay", 1.5, "easeType", iTween.EaseType.linear));
        iTween.ValueTo(gameObject, iTween.Hash("from", 0,
                                 "to", 1,
                                 "onupdate", "ChangeAlphaVal",
                                  "time", 1, "delay", 1));
    }
    /// <summary>
    /// Closes the upgrade page: deactivates it, tweens the fill from 1 to 0 over 0.3 seconds and
    /// hides the upgrade pop-up.
    /// </summary>
    void OnUpgradePageReverse()
    {
        gameObject.SetActive(false);
        iTween.ValueTo(gameObject, iTween.Hash("from", 1,
                                "to", 0,
                                "onupdate", "FillAmount",
                                 "time", 0.3, "easeType", iTween.EaseType.linear));
        UpgaradePopUp.gameObject.SetActive(false);
    }

    void OnThemeSelctionCall()
    {
        // The count cycles 1, 2, 3, 4 and back to 0 on every fifth open; no other branch depends
        // on it here.
        ThemePageCount++;
        if (ThemePageCount == 5)
        {
            ThemePageCount = 0;
        }
        MenuManager._instance._currentPage = Pages.ThemeSelection;
        // Both tweens wait 1 second. The fill then runs for 0.5 seconds and the alpha for 1
        // second.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0,
                                "to", 1,
                                "onupdate", "FillAmount",
                                 "time", 0.5f, "delay", 1, "easeType", iTween.EaseType.linear));
        iTween.ValueTo(gameObject, iTween.Hash("from", 0,
                                 "to", 1,
                                 "onupdate", "ChangeAlphaVal",
                                  "time", 1, "delay", 1));
    }
    void TitleAlphaChange(float Val)
    {
    }
    /// <summary>
    /// Same steps as OnStorePageReverse: deactivate, then fill and alpha from 1 to 0 over 0.3
    /// seconds.
    /// </summary>
    void OnThemeSelctionBack()
    {
        gameObject.SetActive(false);
          iTween.ValueTo(gameObject, iTween.Hash("from", 1,
                                "to", 0,
                                "onupdate", "FillAmount",
                                 "time", 0.3, "easeType", iTween.EaseType.linear));
        iTween.ValueTo(gameObject, iTween.Hash("from", 1,
                                 "to", 0,
                                 "onupdate", "ChangeAlphaVal",
                                  "time", 0.3));
    }
}
