/*
 * Base for one tile of the daily bonus row. DailyBonusControl fills its texts and calls its
 * virtual state hooks, which are empty here and filled in by subclasses such as CoinItem and
 * OtherItem. Only reward granting has behaviour of its own.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System;

public class OneDayItem : MonoBehaviour
{
    [Header("一般奖励内容")]
    public UnityEvent[] todayReward;
    [Header("看广告额外奖励内容")]
    public UnityEvent[] watchADsReward;

    public Text DayText;

    public Image nomalIcon;

    public Text normalCash;

    public Text ADMulti2;
    public Text ADMulti;

    public virtual void Int()
    {
    }

    public virtual void ShowAnimate(Action callBack = null, float DelayCallback = 1)
    {

    }

    public virtual void SetWatchAds()
    {

    }

    public virtual void SetToHasGet()
    {
    }

    public virtual void SetTodayChoosed()
    {
    }

    /// <summary>
    /// Claims pass (true, false) for the normal reward and (false, true) after an ad; null entries
    /// are skipped.
    /// </summary>
    public virtual void InvokeRewardEvent(bool nomalReward = true, bool watchAdsReward = false)
    {
        if (nomalReward)
        {
            for (int i = 0; i < todayReward.Length; i++)
            {
                if (todayReward[i] != null)
                {
                    todayReward[i].Invoke();
                }
            }
        }
        if (watchAdsReward)
        {
            for (int i = 0; i < watchADsReward.Length; i++)
            {
                if (watchADsReward[i] != null)
                {
                    watchADsReward[i].Invoke();
                }
            }
        }
    }
}
