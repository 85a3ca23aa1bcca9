// J14-J19: the shop widget, the daily bonus, rewards, the special offer, the video buttons and the old Shop scene.
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Covers the garage shop tabs, the daily bonus, reward cells, video buttons, the special offer
/// timer and the old Shop scene. The ZallalinSDK flags testPaid and videoReady decide whether
/// purchases and videos succeed.
/// </summary>
public class ShopTests : GameTest
{
    /// <summary>
    /// Shared start for the daily tests: loads Shop and opens the daily panel from its button.
    /// </summary>
    static void OpenDaily()
    {
        Load("Shop");
        Do("click DailyOpenButton");
    }

    /// <summary>
    /// Returns local seconds since DateTime.MinValue plus an offset, the scale the tests use for
    /// "lastRemainTime" and "futureTime_30min"; for example, Now(3600) is one hour from now.
    /// </summary>
    static double Now(double plus)
    {
        return (DateTime.Now - DateTime.MinValue).TotalSeconds + plus;
    }

    [Fact]
    public void ShopSellsCashPacksThroughBillingAndWeaponPacksForCoins()
    {
        Load("Garage");
        // The cash tab shows the cash panel and hides the item panel; prices are plain strings
        // such as "$0.99".
        Do("click TopCash");
        Assert.True(Find("CashPanel").activeSelf);
        Assert.False(Find("ItemPanel").activeSelf);
        Assert.Equal("$0.99", Text("BuyCash1Price"));
        Assert.Equal("80000", Text("BuyCash4Coins"));
        int money = Money;
        // Without testPaid the billing call logs "unpaid" and money stays the same; once testPaid
        // is set, cash pack 2 adds 12000.
        Do("click BuyCash2");
        Assert.True(Logged("[billing] cash2 unpaid"));
        Assert.Equal(money, Money);
        ZallalinSDK.Instance().testPaid = true;
        Do("click BuyCash2");
        Assert.Equal(money + 12000, Money);

        Do("click TopOil");
        Assert.True(Find("ItemPanel").activeSelf);
        Assert.Equal("2000", Text("OilPackPrice"));
        // The oil pack costs 2000 coins, taking money from money + 12000 to money + 10000 and the
        // oil count to 6. The label catches up after the 1 s wait.
        Do("click BuyOil");
        Assert.Equal(money + 10000, Money);
        Assert.Equal(6, Main.Sington().GetUserData().oil);
        Do("wait 1");
        Assert.Equal("6", Text("OilCount"));
    }

    [Fact]
    public void TooFewCoinsOffersTheCashTabAndVip2TurnsCountersToInfinityForGood()
    {
        Load("Garage");
        Do("click TopBoost");
        // With exactly 3000 coins the boost purchase leaves 0, so the EMP purchase after it fails:
        // EMP stays 3 and the not-enough-coins dialog appears.
        Main.Sington().GetUserData().money = 3000;
        Do("click BuyBoost");
        Assert.Equal(0, Money);
        Do("click BuyEMP");
        Assert.Equal(3, Main.Sington().GetUserData().EMP);
        Assert.Equal("Not enough coins!\nDo you want to buy some?", Text("InfoText"));
        // Yes in that dialog switches to the cash tab.
        Do("click InfoYes");
        Assert.True(Find("CashPanel").activeSelf);
        Assert.False(Find("ItemPanel").activeSelf);

        Do("click TopEMP");
        // VIP1 goes through billing: unpaid changes nothing, while paid adds 10 EMP, from 3 to 13.
        Do("click VIP1");
        Assert.True(Logged("[billing] vip1 unpaid"));
        Assert.Equal(3, Main.Sington().GetUserData().EMP);
        ZallalinSDK.Instance().testPaid = true;
        Do("click VIP1");
        Assert.Equal(13, Main.Sington().GetUserData().EMP);
        Assert.False(Find("WeaponMask").activeSelf);
        // VIP2 shows the weapon mask and, after the refresh wait, turns the counters to "∞".
        Do("click VIP2");
        Assert.True(Find("WeaponMask").activeSelf);
        Do("wait 1");
        Assert.Equal("∞", Text("OilCount"));
        Assert.Equal("∞", Text("EMPCount"));

        // After Restart the mask and "∞" still show on another tab, so VIP2 is kept across
        // sessions.
        Restart();
        Load("Garage");
        Do("click TopOil");
        Do("wait 1");
        Assert.True(Find("WeaponMask").activeSelf);
        Assert.Equal("∞", Text("BoostCount"));
    }

    [Fact]
    public void DailyClaimGrantsTodayOnceThenTheVideoGrantsTheExtra()
    {
        Load("Garage");
        Do("click TopDaily");
        // "DayNumber" starts at 0, and day 1 pays 100.
        int money = Money;
        Assert.Equal(0, PlayerPrefs.GetInt("DayNumber"));
        Assert.Equal("Day 1", Text("Day1Text"));
        Assert.Equal("100", Text("Day1Cash"));
        // Two quick clicks still pay once: money rises by only 100, "HasGotReward" becomes 1, the
        // claim button shrinks to scale 0 and the video button appears.
        Do("click GetRewardButton");
        Do("click GetRewardButton");
        Do("wait 1");
        Assert.Equal(money + 100, Money);
        Assert.Equal(1, PlayerPrefs.GetInt("HasGotReward"));
        Assert.Equal(0, Scale("GetRewardButton"));
        Assert.Equal(1, Scale("WatchAdButton"));
        Assert.True(Find("Day1Ad").activeSelf);
        // A third click after the claim pays nothing.
        Do("click GetRewardButton");
        Do("wait 1");
        Assert.Equal(money + 100, Money);

        // The video pays the extra 100, for money + 200 in all. It then hides its button and marks
        // day 1 as got, while day 2 stays unmarked.
        Do("click WatchAdButton");
        Do("wait 1");
        Assert.Equal(money + 200, Money);
        Assert.Equal(0, Scale("WatchAdButton"));
        Assert.True(Find("Day1Got").activeSelf);
        Assert.False(Find("Day1Normal").activeSelf);
        Assert.False(Find("Day2Got").activeSelf);
    }

    /// <summary>
    /// Each row gives days since the last visit, the stored day number, the loop type and the
    /// expected new day number. Yesterday at day 2 advances to 3, and a two-day gap resets to 0.
    /// The same day keeps 2 and hides the claim button. Yesterday at day 6 stays 6 with loop type 0
    /// but wraps to 0 with loop type 1.
    /// </summary>
    [Theory]
    [InlineData(1, 2, 0, 3)]
    [InlineData(2, 2, 0, 0)]
    [InlineData(0, 2, 0, 2)]
    [InlineData(1, 6, 0, 6)]
    [InlineData(1, 6, 1, 0)]
    public void DailyDayFollowsTheVisitsAndTheRowShowsToday(int daysAgo, int dayNumber, int loop, int expected)
    {
        // "NowDay" holds the day of the year of the last visit, and "HasGotReward" 1 marks that
        // visit as claimed.
        PlayerPrefs.SetInt("NowDay", DateTime.Now.AddDays(-daysAgo).DayOfYear);
        PlayerPrefs.SetInt("DayNumber", dayNumber);
        PlayerPrefs.SetInt("HasGotReward", 1);
        Load("Shop");
        // dayLoop is set right after Instantiate, before the 1 s wait lets the panel update.
        GameObject canvas = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("DailyBonusCanvas"));
        canvas.GetComponentInChildren<DailyBonusControl>().dayLoop = (DailyBonusControl.loopType)loop;
        Do("wait 1");
        Assert.Equal(expected, PlayerPrefs.GetInt("DayNumber"));
        Assert.Equal(daysAgo == 0 ? 0 : 1, Scale("GetRewardButton"));
        // Days 1 to expected are marked got, and the rest are not.
        for (int i = 1; i <= 7; i++)
        {
            Assert.Equal(i <= expected, Find("Day" + i + "Got").activeSelf);
        }
        // The cell after the last got day, plus the row offset, must fall within 0 to 750. From
        // day 5 on the row is shifted by -300, so for expected 6 the Day7 cell is checked with the
        // row at -300.
        float x = Find("Day" + (expected + 1)).transform.localPosition.x + Find("DayRow").transform.localPosition.x;
        Assert.InRange(x, 0, 750);
        Assert.Equal(expected >= 5 ? -300 : 0, Find("DayRow").transform.localPosition.x);
    }

    [Fact]
    public void OneDayLaterMakesTheNextOpenANewDay()
    {
        OpenDaily();
        Do("click GetRewardButton");
        Do("wait 1");
        Assert.Equal(0, Scale("GetRewardButton"));
        Do("click DailyCloseButton");
        // OneDayLater makes the next open a new day: the day number is 1, the claim button is back
        // and day 1 stays marked. Reopening without it leaves the number at 1.
        Do("click OneDayLaterButton");
        Do("click DailyOpenButton");
        Assert.Equal(1, PlayerPrefs.GetInt("DayNumber"));
        Assert.Equal(1, Scale("GetRewardButton"));
        Assert.True(Find("Day1Got").activeSelf);
        Do("click DailyCloseButton");
        Do("click DailyOpenButton");
        Assert.Equal(1, PlayerPrefs.GetInt("DayNumber"));
    }

    [Fact]
    public void TheVideoBeforeTheClaimPaysItsExtraOnce()
    {
        OpenDaily();
        int money = Money;
        // Watching first pays 100 and hides the video button; the claim afterwards pays the day's
        // 100 once, for money + 200.
        Do("click WatchAdButton");
        Do("wait 1");
        Assert.Equal(money + 100, Money);
        Assert.Equal(0, Scale("WatchAdButton"));
        Do("click GetRewardButton");
        Do("wait 1");
        Assert.Equal(money + 200, Money);
        Assert.Equal(0, Scale("GetRewardButton"));
    }

    [Fact]
    public void OtherItemCellGrantsTheRewardAfterItsAnimation()
    {
        OtherItem day = null;
        int granted = 0;
        Engine.Assemble(() =>
        {
            day = new GameObject("OtherDay").AddComponent<OtherItem>();
            day.gameObject.AddComponent<Animator>();
            day.rewardItemIcon = day.gameObject.AddComponent<Image>();
            // One Image component fills all four image fields, and watchADsReward is an empty
            // array.
            day.hasImage = day.choosedBg = day.todayImage = day.rewardItemIcon;
            day.dayNumberText = day.gameObject.AddComponent<Text>();
            day.todayReward = new[] { new UnityEngine.Events.UnityEvent() };
            day.todayReward[0].AddListener(() => granted++);
            day.watchADsReward = new UnityEngine.Events.UnityEvent[0];
        });
        // The callback passed to ShowAnimate raises todayReward. With the 0.1 argument, granted is
        // 1 by the end of the 0.5 s wait.
        day.ShowAnimate(() => day.InvokeRewardEvent(), 0.1f);
        Do("wait 0.5");
        Assert.Equal(1, granted);
    }

    [Fact]
    public void ClaimFliesInBeforeCreditingAndTheVideoDoublesTheShownReward()
    {
        OpenDaily();
        int money = Money;
        // At 0.3 s the "+100" text is shown but money is unchanged; it is credited by 0.8 s.
        Do("click GetRewardButton");
        Do("wait 0.3");
        Assert.Equal("+100", Text("CashAnimText"));
        Assert.Equal(money, Money);
        Do("wait 0.5");
        Assert.Equal(money + 100, Money);

        // Double credits another 100 at once and flies "+100". After 3 s the reward reads "+200",
        // total "100" and multiplier "x4", and the button is hidden. Money stays at money + 200,
        // so the extra is not paid twice.
        Do("click DoubleButton");
        Assert.Equal(money + 200, Money);
        Assert.Equal("+100", Text("FlyText"));
        Do("wait 3");
        Assert.Equal("+200", Text("RewardText"));
        Assert.Equal("100", Text("RewardTotal"));
        Assert.Equal("x4", Text("RewardMulti"));
        Assert.False(Find("DoubleButton").activeSelf);
        Assert.Equal(money + 200, Money);
    }

    [Fact]
    public void VideoButtonsFollowReadinessAndRouteClicks()
    {
        OpenDaily();
        int money = Money;
        Do("click GetRewardButton");
        Do("wait 1");
        // Turning videoReady off switches the ready markers off, the not-ready marker on and the
        // button image to noAvailableSprite within 0.1 s.
        ZallalinSDK.Instance().videoReady = false;
        Do("wait 0.1");
        Assert.False(Find("AdReady").activeSelf);
        Assert.True(Find("AdNotReady").activeSelf);
        Assert.False(Find("DoubleReady").activeSelf);
        RewardWatchAdButtonItem item = Find("WatchAdButton").GetComponent<RewardWatchAdButtonItem>();
        Assert.Same(item.noAvailableSprite, item.adStateImage.sprite);
        // A click while no video is ready logs no "[ad] video" and pays nothing.
        Do("click WatchAdButton");
        Do("wait 1");
        Assert.False(Logged("[ad] video"));
        Assert.Equal(money + 100, Money);

        ZallalinSDK.Instance().videoReady = true;
        Do("wait 0.1");
        Assert.True(Find("AdReady").activeSelf);
        Assert.True(Find("DoubleReady").activeSelf);
        Assert.Same(item.availableSprite, item.adStateImage.sprite);

        // Replaced callbacks record which one each event reaches. A click while ready calls
        // availableAction, a click while not ready calls noAvailableActionButton, and the
        // completion handler calls finishWatchAdAction.
        RewardWatchAdButton button = Find("DoubleButton").GetComponent<RewardWatchAdButton>();
        string calls = "";
        button.availableAction = () => calls += "ready ";
        button.noAvailableActionButton = b => calls += "not-ready ";
        button.finishWatchAdAction = () => calls += "done ";
        button.OnClickWatchVideo();
        ZallalinSDK.Instance().videoReady = false;
        Do("wait 0.1");
        button.OnClickWatchVideo();
        button.OnUnityVideoAdCompleted();
        Assert.Equal("ready not-ready done ", calls);
    }

    [Fact]
    public void SpecialOfferWaitsThenCountsDownThenHides()
    {
        Load("Shop");
        Do("wait 0.1");
        // On the first visit the offer stays hidden, and "lastRemainTime" is set about 3600 s
        // ahead, checked within ten seconds either way.
        Assert.Equal(0, Scale("SpecialOffer"));
        Assert.InRange(double.Parse(PlayerPrefs.GetString("lastRemainTime")), Now(3590), Now(3610));
        // Exactly one SpecialOfferItem clone exists; it sits under OfferLoader at 400 by 300, and
        // the loader image is fully transparent.
        GameObject item = Assert.Single(Engine.Objects(), go => go.name == "SpecialOfferItem(Clone)");
        Assert.Equal(Find("OfferLoader").transform, item.transform.parent);
        Assert.Equal(new Vector2(400, 300), item.GetComponent<RectTransform>().sizeDelta);
        Assert.Equal(0, Find("OfferLoader").GetComponent<Image>().color.a);

        // Moving "lastRemainTime" one second into the past makes the next load show the offer,
        // with a timer starting at 30:00. It also moves "lastRemainTime" to about 5400 s ahead.
        PlayerPrefs.SetString("lastRemainTime", Now(-1).ToString());
        Restart();
        Load("Shop");
        Do("wait 0.1");
        Assert.Equal(1, Scale("SpecialOffer"));
        Assert.Matches("^(29:5[0-9]|30:00)$", Text("OfferTime"));
        Assert.InRange(double.Parse(PlayerPrefs.GetString("lastRemainTime")), Now(5390), Now(5410));
        Do("click SpecialOffer");
        Do("wait 1");
        Assert.Equal(1, Scale("OfferPanel"));

        // 3725.5 s is 1 h 2 min 5.5 s, so the label reads 01:02:05 or 01:02:04 depending on
        // rounding and the time already passed.
        PlayerPrefs.SetString("futureTime_30min", Now(3725.5).ToString());
        Do("wait 0.1");
        Assert.Matches("^01:02:0[45]$", Text("OfferTime2"));
        // A deadline in the past hides the offer and its panel and sets "SpecialOfferShowFlag" to
        // 0.
        PlayerPrefs.SetString("futureTime_30min", Now(-1).ToString());
        Do("wait 1");
        Assert.Equal(0, Scale("SpecialOffer"));
        Assert.Equal(0, Scale("OfferPanel"));
        Assert.Equal(0, PlayerPrefs.GetInt("SpecialOfferShowFlag"));
    }

    [Fact]
    public void OldShopSellsCoinPacksAndItemsInfoOpensTheItemsPage()
    {
        Load("Shop");
        Do("wait 1");
        // The Coins page shows first, with Items hidden.
        Assert.Equal(1, Scale("Coins"));
        Assert.Equal(0, Scale("Items"));
        Assert.Equal("$0.99", Find("CoinPack1Price").GetComponent<tk2dTextMesh>().text);
        int money = Money;
        // An unpaid click adds nothing. Paid, pack 1 adds 5000 and leaves the interstitial open,
        // while the no-ads pack adds 20000 more and closes it.
        Do("click CoinPack1Buy");
        Assert.Equal(money, Money);
        ZallalinSDK.Instance().testPaid = true;
        Do("click CoinPack1Buy");
        Assert.Equal(money + 5000, Money);
        Assert.True(ZallalinSDK.Instance().isAdmobInterstitialOpen);
        Do("click NoAdsPackBuy");
        Assert.Equal(money + 25000, Money);
        Assert.False(ZallalinSDK.Instance().isAdmobInterstitialOpen);

        // Oil is set to 4 so the items page must show the current value; boost shows 3.
        Main.Sington().GetUserData().oil = 4;
        Do("click ItemsTab");
        Do("click ItemsInfoButton");
        Do("wait 2.5");
        Assert.Equal(0, Scale("Coins"));
        Assert.Equal(1, Scale("Items"));
        Assert.Equal("4", Find("ItemsOil").GetComponent<EasyFontTextMesh>().Text);
        Assert.Equal("3", Find("ItemsBoost").GetComponent<EasyFontTextMesh>().Text);
        // Once the items page is open, showItemFirst is false.
        Assert.False(Shop.showItemFirst);
        // Home returns to Cover after the transition.
        Do("click HomeButton");
        Do("wait 2");
        Assert.Equal("Cover", Application.loadedLevelName);
    }
}
