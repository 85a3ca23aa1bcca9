/*
 * Runs a daily login reward streak kept in PlayerPrefs: the day of year of the last visit, the
 * streak index, and two flags for today's normal and ad rewards. Start rebuilds the tile list from
 * children, advances or resets the streak with CheckIsNewDay, draws each tile's state with
 * FreshDayState, then fills the texts with SetDays. A claim, by button or after a rewarded ad,
 * sets its flag at once. When the tile's animation callback fires, it grants the reward events,
 * redraws the tiles and notifies listeners.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Per-day display data; SetDays reads it by tile index, so the array needs at least as many
/// entries as dayList.
/// </summary>
[Serializable]
public class oneDayDate
{
    public string dayText;

    public Sprite nomalIcons;
    public int nomalCash;

    public string ADMulti;
}

public class DailyBonusControl : ZallalinComponent
{

    public List<OneDayItem> dayList;

    public RewardWatchAdButtonItem watchAdToGetMoreReward;

    public Button getRewardButton;

    public oneDayDate[] oneDayDate;

    public delegate void GetReward();
    public static event GetReward OnGetReward;

    /// <summary>
    /// Chooses what follows the last day: restart goes back to day 0, while continueLastDay keeps
    /// showing the last day as long as the streak is unbroken.
    /// </summary>
    public enum loopType
    {
        continueLastDay = 0,
        restart
    }
    public loopType dayLoop = loopType.restart;


    /// <summary>
    /// PlayerPrefs key names; the static HasGot methods use the literal strings, so they match only
    /// while these fields keep their default values.
    /// </summary>
    [HideInInspector]
    public string NowDay = "NowDay";
    [HideInInspector]
    public string DayNumber = "DayNumber";
    [HideInInspector]
    public string HasGotReward = "HasGotReward";
    [HideInInspector]
    public string HasGotADsReward = "HasGotADsReward";

    void Start()
    {
        // Order matters: dayList must be filled before CheckIsNewDay compares against its count,
        // and DayNumber must be stored before FreshDayState indexes the list with it.
        SearchDays();
        CheckIsNewDay();
        
        if (watchAdToGetMoreReward != null)
        {
            watchAdToGetMoreReward.finishWatchAdAction = FinishWatchAd;
            watchAdToGetMoreReward.availableActionButton = OnClickWatchVideo;
        }
        FreshDayState();

        SetDays();

        getRewardButton.onClick.AddListener(OnClickGetRewards);

    }

    public void SetDays()
    {
        for (int i = 0; i < dayList.Count; i++)
        {
            dayList[i].DayText.text = oneDayDate[i].dayText;

            if (dayList[i].nomalIcon)
            {
                dayList[i].nomalIcon.sprite = oneDayDate[i].nomalIcons;
            }
            dayList[i].normalCash.text = oneDayDate[i].nomalCash.ToString();


            dayList[i].ADMulti.text = oneDayDate[i].ADMulti;
            dayList[i].ADMulti2.text = oneDayDate[i].ADMulti;
            if (dayList[i].nomalIcon)
            {
                dayList[i].nomalIcon.SetNativeSize();
            }
            
        }
    }

    public void CheckIsNewDay()
    {
        int nowDay = PlayerPrefs.GetInt(NowDay);
        // Trace with seven days and restart: stored index 6 with the last visit yesterday becomes
        // -1, then 0. With continueLastDay it becomes 5, then 6 again. A longer gap resets to 0 in
        // both modes. On the first run NowDay reads 0, which no DayOfYear equals, and DayNumber
        // reads -1, giving day 0.
        if (DateTime.Now.DayOfYear != nowDay)
        {
            PlayerPrefs.SetInt(HasGotReward, 0);
            PlayerPrefs.SetInt(HasGotADsReward, 0);
            int dayNumber = PlayerPrefs.GetInt(DayNumber, -1);

            if (dayNumber == dayList.Count - 1)
            {
                if ( dayLoop == loopType.restart)
                {
                    dayNumber = -1;
                    PlayerPrefs.SetInt(DayNumber, dayNumber);
                }

                else if ( dayLoop == loopType.continueLastDay)
                {
                    dayNumber = dayList.Count - 2;
                    PlayerPrefs.SetInt(DayNumber, dayNumber);
                }                
            }

            if (dayNumber == -1)
            {
                dayNumber = 0;
                PlayerPrefs.SetInt(DayNumber, dayNumber);
            }

            else if (DateTime.Now.AddDays(-1).DayOfYear == nowDay)
            {
                dayNumber++;
                PlayerPrefs.SetInt(DayNumber, dayNumber);
            }

            else
            {
                dayNumber = 0;
                PlayerPrefs.SetInt(DayNumber, dayNumber);
            }
            // Stamps today so reopening the panel today does not count the day again.
            PlayerPrefs.SetInt(NowDay, DateTime.Now.DayOfYear);
        }     
    }
    
    
    public void FreshDayState()
    {
        // Three layouts. With nothing claimed, earlier days show as collected and both buttons are
        // visible. With both rewards claimed, today is also marked collected and both buttons are
        // hidden. With only the normal reward claimed, today's ad display and only the ad button
        // are shown. Buttons are hidden by zero scale, not deactivated.
        int dayNumber = PlayerPrefs.GetInt(DayNumber, -1);

        if (!HasGot_NomalReward())
        {
            for (int i = 0; i < dayList.Count; i++)
            {
                if (i < dayNumber)
                {
                    dayList[i].SetToHasGet();
                }
            }
            dayList[dayNumber].SetTodayChoosed();
            watchAdToGetMoreReward.transform.localScale = HasGot_ADsReward() ? Vector3.zero : Vector3.one;
            getRewardButton.gameObject.transform.localScale = Vector3.one;
        }
        else
        {
            if (HasGot_ADsReward())
            {
                for (int i = 0; i < dayList.Count; i++)
                {
                    if (i <= dayNumber)
                    {
                        dayList[i].SetToHasGet();
                    }
                }
                // Today was just marked collected above; SetTodayChoosed runs after it so today
                // keeps its highlight over the collected marker.
                dayList[dayNumber].SetTodayChoosed();
                watchAdToGetMoreReward.transform.localScale = Vector3.zero;
                getRewardButton.gameObject.transform.localScale = Vector3.zero;

            }
            if (!HasGot_ADsReward())
            {
                for (int i = 0; i < dayList.Count; i++)
                {
                    if (i < dayNumber)
                    {
                        dayList[i].SetToHasGet();
                    }
                }
                dayList[dayNumber].SetTodayChoosed();
                dayList[dayNumber].SetWatchAds();
                watchAdToGetMoreReward.transform.localScale = Vector3.one;
                getRewardButton.gameObject.transform.localScale = Vector3.zero;
            }        
        }        
    }

    public void OnClickGetRewards()
    {
        Debug.Log("---------OnClickGetRewards");
        if (!HasGot_NomalReward())
        {
            GetRewards();
        }
    }

    public void OnClickGetRewards_Delay(float delayTime)
    {
        if (!HasGot_NomalReward())
        {
            // Invoke finds the method by name, so renaming DelayOnClickGetRewards would stop the
            // delayed claim.
            Invoke("DelayOnClickGetRewards", delayTime);
            Debug.Log("--------------HasGot_NomalReward");
        }
    }

    private void DelayOnClickGetRewards()
    {
        GetRewards();
    }
    
    public void GetRewards(bool nomalReward = true, bool watchAdsReward = false)
    {
        // The tile's ShowAnimate schedules the callback below; CoinItem and OtherItem run it after
        // the 0.1 s passed here. dayNumber is captured now and reused inside it.
        int dayNumber = PlayerPrefs.GetInt(DayNumber, -1);

        // The flags are written before the animation, so a second tap before it ends grants
        // nothing.
        if (nomalReward)
        {
            PlayerPrefs.SetInt(HasGotReward, 1);
        }
        if (watchAdsReward)
        {
            PlayerPrefs.SetInt(HasGotADsReward, 1);  
        }
        dayList[dayNumber].ShowAnimate(() =>
        {
            dayList[dayNumber].InvokeRewardEvent(nomalReward, watchAdsReward);
     
            PlayerPrefs.SetInt(NowDay, DateTime.Now.DayOfYear);

            FreshDayState();

            // Listeners for "FreshCheckState" update, and OnGetReward lets TopBarW refresh its
            // daily button light.
            NotificationCenter.DefaultCenter.PostNotification(this, "FreshCheckState");
            if (OnGetReward != null)
            {
                OnGetReward();
            }
        }, 0.1f);
    }
    
	/// <summary>
	/// These static readers work without an instance, as TopBarW uses them; any nonzero stored
	/// value counts as got.
	/// </summary>
	public static bool HasGotNomalReward()
	{
		if (PlayerPrefs.GetInt ("HasGotReward") == 0)
			return false;
		else
			return true;
	}
	
	public static bool HasGotAdsReward()
	{
		if (PlayerPrefs.GetInt ("HasGotADsReward") == 0)
			return false;
		else
			return true;
	}
	
	public bool HasGot_NomalReward()
	{
		if ( PlayerPrefs.GetInt(HasGotReward) == 0)
			return false;
		else
			return true;
	}

	public bool HasGot_ADsReward()
	{
		if ( PlayerPrefs.GetInt(HasGotADsReward) == 0)
			return false;
		else
			return true;
	} 

    private void OnClickWatchVideo(RewardWatchAdButtonItem target)
    {
        ZallalinSDK.Instance().WatchRewardUnityVideoAd(target);
    }

    /// <summary>
    /// Grants only the ad reward; the normal flag and its events are left untouched.
    /// </summary>
    public void FinishWatchAd()
    {
        GetRewards(false, true);
    }

    [ContextMenu("查找days")]
    public void SearchDays()
    {
        // The list is rebuilt from active child OneDayItems in hierarchy order, so the child order
        // decides which tile is which day and which oneDayDate entry it shows.
        dayList.Clear();
        OneDayItem[] items = transform.GetComponentsInChildren<OneDayItem>();
        for (int i = 0; i < items.Length; i++)
        {
            dayList.Add(items[i]);
        }
    }

    public void OnClose()
    {
        // Destroys the whole hierarchy this panel sits in, not just this object.
        Destroy(transform.root.gameObject);
    }

    public void OnBack()
    {
        // TopBarW registers for "OnPanelBack" and has an OnPanelBack method that calls its OnBack.
        NotificationCenter.DefaultCenter.PostNotification(this, "OnPanelBack");
    }
}
