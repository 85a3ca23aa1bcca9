/*
 * A day tile that shows its state by switching child objects on and off: normal reward, ad reward,
 * hidden reward and collected marker. DailyBonusControl drives it through the OneDayItem
 * overrides. A claim calls ShowAnimate, and the delayed callback it schedules calls
 * InvokeRewardEvent, which fires the reward events and then plays the clip.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;
using UnityEngine.UI;
using System;

/// <summary>
/// 关于世界购物车中的五种情况
/// 1.未获得奖励（正常情况）
/// 2.未获得奖励（非正常情况，即已经获得了奖励，但是这天由于看广告额外获得了一部分，于是在log中变成了还没有获得奖励）
/// 3.已经获得奖励（说得获得的奖励，还未观看了视频获得奖励的时候）
/// 4.获得奖励（额外获得的）
/// 5.获得奖励（额外+看广告有的奖励都获得了）
/// </summary>

public class CoinItem : OneDayItem
{
    [Header("是否隐藏奖励内容")]
    public bool hideReward;
    [Header("一般奖励显示")]
    public GameObject nomalRewardShow;
    [Header("广告奖励显示")]
    public GameObject ADRewardShow;
    [Header("隐藏显示")]
    public GameObject hideRewardShow;
    [Header("已经领取显示")]
    public GameObject hasGotRewardShow;

    [Header("显示奖励数量(需要手动填写)")]
    public int rewardMoney = 500;
    [Header("奖励时播放的音效")]
    public AudioClip sound;
    AudioSource getRewardsAudio;

    /// <summary>
    /// Awake precedes Start, so the displays and the audio source are ready before
    /// DailyBonusControl.Start refreshes the day states.
    /// </summary>
    void Awake()
    {
        Int();
    }

    public override void Int()
    {
        base.Int();
        // The hidden overlay is optional; it turns on only when the flag is set and an object is
        // assigned.
        if (hideReward && hideRewardShow)
        {
            hideRewardShow.SetActive(true);
        }

        hasGotRewardShow.gameObject.SetActive(false);
        ADRewardShow.SetActive(false);

        // playOnAwake is off, so the clip sounds only through PlaySound.
        getRewardsAudio = gameObject.AddComponent<AudioSource>();
        getRewardsAudio.clip = sound;
        getRewardsAudio.loop = false;
        getRewardsAudio.playOnAwake = false;
    }

    public override void ShowAnimate(Action callBack = null, float DelayCallback = 1)
    {
        // The caller's callback is kept out of the base call and scheduled here with DOTween after
        // DelayCallback seconds; DailyBonusControl passes 0.1.
        base.ShowAnimate(null, 1);
        SetTodayChoosed();
        if (callBack != null)
        {
            DOVirtual.DelayedCall(DelayCallback, () =>
            {
                callBack();
            });
        }
    }

    public override void SetWatchAds()
    {
        base.SetWatchAds();
        ADRewardShow.SetActive(true);
    }

    /// <summary>
    /// The collected state hides both reward displays, so only the collected marker stays visible.
    /// </summary>
    public override void SetToHasGet()
    {
        base.SetToHasGet();
        hasGotRewardShow.SetActive(true);
        ADRewardShow.SetActive(false);
        nomalRewardShow.SetActive(false);
    }

    public override void SetTodayChoosed()
    {
        base.SetTodayChoosed();
    }

    public override void InvokeRewardEvent(bool nomalReward = true, bool watchAdsReward = false)
    {
        base.InvokeRewardEvent(nomalReward, watchAdsReward);
        PlaySound();
    }

    public void PlaySound()
    {
        getRewardsAudio.Play();
    }
}
