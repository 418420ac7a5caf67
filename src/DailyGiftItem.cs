/*
 * Shows one day's tile in the daily gift panel. DailyGiftController calls SetInfo with texts and a
 * status, and the item switches its panels and button to match. Its button calls OnClickGetGift,
 * which forwards to the stored controller.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class DailyGiftItem : MonoBehaviour
{
    private DailyGiftController controller;
    public Text day;
    public Text giftInfo;
    public GameObject GiftedPanel;
    public GameObject GiftedText;
    public GameObject GetGiftButton;
    public GameObject LockedPanel;

    private bool UseLockedPanel = false;

    private void OnEnable()
    {
        
    }

    /// <summary>
    /// Stores the controller that OnClickGetGift uses, so a click before the first SetInfo has no
    /// controller. Texts change only when the controller's matching flag is set. Status values
    /// outside 0–2 leave the panels as they were.
    /// </summary>
    public void SetInfo(DailyGiftController controller, string dayText, string giftInfo, int status = 0)
    {
        this.controller = controller;

        if (controller.ChangeDayName)
        {
            day.text = dayText;
        }

        if (controller.ChangeGiftInfo)
        {
            this.giftInfo.text = giftInfo;
        }

        UseLockedPanel = controller.LockeInActiveGifts;

        if (status == 0)
        {
            CannotGetGiftYet();
        }
        else if (status == 1)
        {
            CanGetGift();
        }
        else if (status == 2)
        {
            AlreadyCollected();
        }
    }

    public void OnClickGetGift(int dayno)
    {
        // Sends an analytics event with the day number before claiming.
        Kochava.Tracker.SendEvent("DailyBonus Colllcted Day" + dayno);
        controller.GetGift(dayno);
    }

    /// <summary>
    /// Hides the collected visuals and the button. The locked panel appears only when the
    /// controller set LockeInActiveGifts. Each object is optional and skipped when null.
    /// </summary>
    private void CannotGetGiftYet()
    {
        if (GiftedPanel != null)
        {
            GiftedPanel.SetActive(false);
        }

        if (GiftedText != null)
        {
            GiftedText.SetActive(false);
        }

        if (GetGiftButton != null)
        {
            GetGiftButton.SetActive(false);
        }

        if (UseLockedPanel && LockedPanel != null)
        {
            LockedPanel.SetActive(true);
        }
        else if (LockedPanel != null)
        {
            LockedPanel.SetActive(false);
        }
    }

    private void CanGetGift()
    {
        if (GiftedPanel != null)
        {
            GiftedPanel.SetActive(false);
        }

        if (GiftedText != null)
        {
            GiftedText.SetActive(false);
        }

        if (GetGiftButton != null)
        {
            GetGiftButton.SetActive(true);
        }

        if (LockedPanel != null)
        {
            LockedPanel.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the collected panel and text, and hides the button and the lock.
    /// </summary>
    private void AlreadyCollected()
    { 
        if (GiftedPanel != null)
        {
            GiftedPanel.SetActive(true);
        }

        if (GiftedText != null)
        {
            GiftedText.SetActive(true);
        }

        if (GetGiftButton != null)
        {
            GetGiftButton.SetActive(false);
        }

        if (LockedPanel != null)
        {
            LockedPanel.SetActive(false);
        }
    }
}
