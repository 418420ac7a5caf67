/*
 * Tracks a daily login-gift streak, saving the streak day and last claim date in PlayerPrefs, and
 * sets each child DailyGiftItem's state from them. Awake gathers the items and calls the public
 * Start overload, which loads saved state, checks the calendar date to decide whether a gift can
 * be claimed today, and refreshes every item. A click on an item calls GetGift, which fires
 * OnUserWantGift, advances the streak, saves, refreshes the items and adds score to the total in
 * PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Text;
using System;

public sealed class DailyGiftController : MonoBehaviour
{
    [Header("Settings")]
    [Tooltip("Скрывать информацию о подарках для недоступных дней ?")]
    public bool LockeInActiveGifts = false;
    [Tooltip("Использовать время сервера  (Небходимо подключение к интернету!) ?")]
    public bool ChangeDayName = false;
    [Tooltip("Изменять информацию/описание о подарке ?")]
    public bool ChangeGiftInfo = false;

    /// <summary>
    /// Streak length: GetGift wraps DaysCount back to 0 on reaching it, so with 5 the sixth claim
    /// shows the first day again.
    /// </summary>
    private int MaxDayCount = 5;

    [Header("Others")]
    private int DaysCount = 0;
    private DateTime LastGiftDateTime;
    private bool CanUserGetGift = false;
    public Action<int> OnUserWantGift;
    private List<DailyGiftItem> items;
    string[] dayNames;
    string[] giftInfos;

    /// <summary>
    /// "DailyGift" objelerini bul ve listeye kaydet ayrıca "MaxDayCount" ile sadece 5 gün göstericek 5 gün sonra en baştan tekrardan verilecek
    /// </summary>
    private void Awake()
    {
        // Item order follows the child hierarchy, and index i here is matched against DaysCount
        // and the name and info arrays.
        items = new List<DailyGiftItem>(GetComponentsInChildren<DailyGiftItem>());

        Start(delegate (int days)
        {
            // The callback receives the zero-based DaysCount, so adding one makes case 1 the first
            // day's gift.
            days += 1;
            switch (days)
            {
                case 1:
                    Debug.Log("User get 10 GOLD");
                    break;
                case 2:
                    Debug.Log("User get 20 GOLD");
                    break;
                case 3:
                    break;
            }
        },
        MaxDayCount,
        new string[] { "1 Day", "2 Day", "3 Day", "4 Day", "5 Day", "6 Day", "7 Day" },
        new string[] { "100 Cash", "200 Cash", "300 Cash", "400 Cash", "500 Cash", "700 Cash", "1000 Cash" }
        );
    }

    private void Save()
    {
        PlayerPrefs.SetInt("DaysCount", DaysCount);
        // Only the date is stored and Load parses it back, so the time of day is lost and Start
        // compares calendar days only.
        PlayerPrefs.SetString("LastGiftDateTime", LastGiftDateTime.ToLongDateString());
    }

    private void Load()
    {
        // Returns 0 when the key is absent, so a first run starts at the first day.
        DaysCount = PlayerPrefs.GetInt("DaysCount");
        if (PlayerPrefs.HasKey("LastGiftDateTime"))
        {
            LastGiftDateTime = DateTime.Parse(PlayerPrefs.GetString("LastGiftDateTime"));
        }
    }

    private void SetInfos()
    {
        for (int i = 0; i < items.Count; i++)
        {
            // 0 means not yet available, 1 means claimable now and 2 means collected. With
            // DaysCount 2 and a claim open, items 0 and 1 get 2, item 2 gets 1, and items 3 and 4
            // get 0.
            short status = 0;
            if (DaysCount == i && CanUserGetGift)
            {
                status = 1;
            }
            else if (DaysCount > i)
            {
                status = 2;
            }

            string dayNameTxt = string.Empty;
            if (ChangeDayName && dayNames != null && dayNames.Length > i)
            {
                dayNameTxt = dayNames[i];
            }

            string giftInfoTxt = string.Empty;
            if (ChangeGiftInfo && giftInfos != null && giftInfos.Length > i)
            {
                giftInfoTxt = giftInfos[i];
            }

            items[i].SetInfo(this, dayNameTxt, giftInfoTxt, status);
        }
    }

    /// <summary>
    /// Unity calls this parameterless Start; setup lives in the overload below, called from Awake.
    /// </summary>
    private void Start()
    {
    }


    /// <summary>
    /// Must run before GetGift because it loads the streak and sets CanUserGetGift; a null callback
    /// keeps any handler already assigned.
    /// </summary>
    public void Start(Action<int> callback, int _MaxDaysCount = 5, string[] dayNames = null, string[] giftInfos = null)
    {
        Load();

        this.dayNames = dayNames;
        this.giftInfos = giftInfos;

        if (callback != null)
        {
            OnUserWantGift = callback;
        }

        DateTime dt = DateTime.Now;
        // A claim dated yesterday keeps the streak and opens today's gift; a claim dated today
        // keeps it closed; any other date, including the default DateTime on a first run, resets
        // to the first gift. Last claim on the 4th: today the 5th opens the gift, today the 7th
        // resets.
        if (dt.AddDays(-1).Day == LastGiftDateTime.Day && dt.AddDays(-1).Month == LastGiftDateTime.Month && dt.AddDays(-1).Year == LastGiftDateTime.Year)
        {
            CanUserGetGift = true;
        }
        else if (dt.Day == LastGiftDateTime.Day && dt.Month == LastGiftDateTime.Month && dt.Year == LastGiftDateTime.Year)
        {
            CanUserGetGift = false;
        }
        else
        {
            DaysCount = 0;
            CanUserGetGift = true;
        }

        SetInfos();
    }

    internal void GetGift(int dayno)
    {
        if (CanUserGetGift)
        {
            if (OnUserWantGift != null)
            {
                // Reports the index before the increment, so the first claim passes 0.
                OnUserWantGift(DaysCount);
            }

            DaysCount += 1;
            if (DaysCount == MaxDayCount)
            {
                DaysCount = 0;
            }

            // Stamping now makes a later Start on the same date take the already-claimed branch.
            LastGiftDateTime = DateTime.Now;

            CanUserGetGift = false;
        }
        Save();

        SetInfos();

        // dayno 1–5 adds 100 per day, 6 adds 700, 7 adds 1000; any other value adds nothing.
        if (dayno == 1)
        {
            PlayerPrefs.SetInt(playerprefsStrings.totalScore.ToString(), PlayerPrefs.GetInt(playerprefsStrings.totalScore.ToString()) + 100);
        }
        else if (dayno == 2)
        {
            PlayerPrefs.SetInt(playerprefsStrings.totalScore.ToString(), PlayerPrefs.GetInt(playerprefsStrings.totalScore.ToString()) + 200);
        }
        else if (dayno == 3)
        {
            PlayerPrefs.SetInt(playerprefsStrings.totalScore.ToString(), PlayerPrefs.GetInt(playerprefsStrings.totalScore.ToString()) + 300);
        }
        else if (dayno == 4)
        {
            PlayerPrefs.SetInt(playerprefsStrings.totalScore.ToString(), PlayerPrefs.GetInt(playerprefsStrings.totalScore.ToString()) + 400);
        }
        else if (dayno == 5)
        {
            PlayerPrefs.SetInt(playerprefsStrings.totalScore.ToString(), PlayerPrefs.GetInt(playerprefsStrings.totalScore.ToString()) + 500);
        }
        else if (dayno == 6)
        {
            PlayerPrefs.SetInt(playerprefsStrings.totalScore.ToString(), PlayerPrefs.GetInt(playerprefsStrings.totalScore.ToString()) + 700);
        }
        else if (dayno == 7)
        {
            PlayerPrefs.SetInt(playerprefsStrings.totalScore.ToString(), PlayerPrefs.GetInt(playerprefsStrings.totalScore.ToString()) + 1000);
        }
    }
}
