/*
 * Test helper that fakes the passing of days by writing the PlayerPrefs keys DailyBonusControl
 * reads, and opens a fresh panel from Resources.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class DailyBonusExample : MonoBehaviour
{
    public int d;
    public DailyBonusControl.loopType loop = DailyBonusControl.loopType.restart;

    public void Start()
    {
    }

    public void OnOpen()
    {
        GameObject cvs = Instantiate(Resources.Load("DailyBonusCanvas")) as GameObject;
    }
    
    public void OneDayLater()
    {
        // 6 is the last index of a seven-day list. restart stores -1, which the next CheckIsNewDay
        // turns into 0. continueLastDay stores 5, which it advances to 6 because NowDay is set to
        // yesterday.
        if (d == 6)
        {
            if ( loop == DailyBonusControl.loopType.restart)
            {
                d = -1;
            }
            
            if ( loop == DailyBonusControl.loopType.continueLastDay)
            {
                d = 5;
            }
        }
        DateTime date = DateTime.Now;      
        // Stores yesterday's date with day d, then increments d, so each call pretends one more day
        // has passed.
        date = date.AddDays(-1);


        PlayerPrefs.SetInt("HasGotReward", 0);
        PlayerPrefs.SetInt("NowDay", date.DayOfYear);
        PlayerPrefs.SetInt("DayNumber", d++);
        Debug.Log("OneDayLater");
    }
}
