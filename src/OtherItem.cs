/*
 * A day tile with a day label, reward icon, today highlight and check mark, driven by
 * DailyBonusControl through the OneDayItem overrides. Unlike CoinItem, it plays the clip and fires
 * the Animator trigger "GetCoins" as soon as a claim starts. It plays the clip again when the
 * reward events fire.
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

public class OtherItem : OneDayItem
{
    [Header("是否隐藏奖励内容")]
    public bool hideReward;
    [Header("奖励物品图标")]
    public Image rewardItemIcon;

    [Header("得到奖励对号图标")]
    public Image hasImage;

    /// <summary>
    /// Set by hand per tile; here it feeds only the label and is not tied to the tile's index in
    /// dayList.
    /// </summary>
    [Header("第？天")]
    public int dayNumber = 1;
    [Header("显示奖励金币数量")]
    public int rewardMoney = 500;
    [Header("第N天")]
    public Text dayNumberText;
    public Image todayImage;
    [Header("奖励时播放的音效")]
    public AudioClip sound;
    AudioSource getRewardsAudio;
    public Image choosedBg;
        
    void Awake()
    {
        Int();
    }

    public override void Int()
    {
        base.Int();
        // A hidden reward shows its icon in black until SetTodayChoosed or SetToHasGet turns it
        // white.
        if (hideReward)
        {
            rewardItemIcon.color = Color.black;
        }
        getRewardsAudio = gameObject.AddComponent<AudioSource>();
        getRewardsAudio.clip = sound;
        getRewardsAudio.loop = false;
        getRewardsAudio.playOnAwake = false;

        hasImage.gameObject.SetActive(false);
        choosedBg.gameObject.SetActive(false);
        todayImage.gameObject.SetActive(false);
        dayNumberText.text = "DAY" + dayNumber.ToString();        
    }

    /// <summary>
    /// The callback, through which DailyBonusControl grants the reward, runs DelayCallback seconds
    /// later.
    /// </summary>
    public override void ShowAnimate(Action callBack = null, float DelayCallback = 1)
    {
        base.ShowAnimate(null, 1);
        SetTodayChoosed();
        if (callBack != null)
        {
            DOVirtual.DelayedCall(DelayCallback, () => callBack());
        }
        PlaySound();
        // Needs an Animator on this same object with a GetCoins trigger.
        this.GetComponent<Animator>().SetTrigger("GetCoins");
    }

    public override void SetToHasGet()
    {
        base.SetToHasGet();
        dayNumberText.text = "DAY" + dayNumber.ToString();
        rewardItemIcon.gameObject.SetActive(false);
        choosedBg.gameObject.SetActive(false);
        todayImage.gameObject.SetActive(false);
        hasImage.gameObject.SetActive(true);
        rewardItemIcon.color = Color.white;
    }

    /// <summary>
    /// For a fully claimed today, FreshDayState calls this after SetToHasGet. That brings back the
    /// highlight and today image, while the icon stays hidden and the check mark stays shown.
    /// </summary>
    public override void SetTodayChoosed()
    {
        base.SetTodayChoosed();
        choosedBg.gameObject.SetActive(true);
        dayNumberText.text = string.Empty;
        todayImage.gameObject.SetActive(true);
        rewardItemIcon.color = Color.white;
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
