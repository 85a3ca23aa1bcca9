// J11 garage, J12 level select panel, J13 top bar: through the Garage scene, its widgets and dialogs.
using System.Linq;
using eeGames.Widget;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Drives the Garage scene through clicks and checks what it shows, what Main stores and what
/// survives Restart. Car indexes are zero-based while saved names are one-based: index 2 is read
/// back as "Car3" and index 5 as "Car6".
/// </summary>
public class GarageTests : GameTest
{
    /// <summary>
    /// Looks the Garage object up again on every call, so after Load or Restart it reads the new
    /// scene's GarageMain and never one from an unloaded scene.
    /// </summary>
    static GarageMain Garage()
    {
        return Find("Garage").GetComponent<GarageMain>();
    }

    /// <summary>
    /// Returns the material of the car model at that index in carsState; tests read "_Color" and
    /// "_white" from it to tell locked from unlocked looks.
    /// </summary>
    static Material Look(int car)
    {
        return Garage().carsState[car].carModel.renderer.material;
    }

    /// <summary>
    /// Only moves right, one RightButton click per step, so a car already at or past the target
    /// gets no clicks. The one-second wait lets the scene settle before callers read positions or
    /// materials.
    /// </summary>
    static void ShowCar(int car)
    {
        while (Garage().nowCar < car)
        {
            Do("click RightButton");
        }
        Do("wait 1");
    }

    [Fact]
    public void GarageBrowsesAllCarsFromTheSavedOneAndPlaySavesItForLevelSelect()
    {
        Load("Garage");
        // The garage opens on index 0 with no car to its left, so LeftButton is hidden.
        Assert.Equal(0, Garage().nowCar);
        Assert.False(Active("LeftButton"));
        // An owned car is drawn white, while locked index 2 is drawn black with "_white" at 0.5.
        Assert.Equal(Color.white, Look(0).GetColor("_Color"));
        ShowCar(2);
        Assert.Equal(Color.black, Look(2).GetColor("_Color"));
        Assert.Equal(0.5f, Look(2).GetFloat("_white"));
        Assert.Equal("3000", Text("CarPrice"));
        Assert.Equal("$1.99", Text("CarUsd"));
        // Unlocks index 5 in memory only, so Play accepts it. The next test shows Play does
        // nothing while the last car is locked.
        Garage().cars[5].isunlcok = true;
        ShowCar(5);
        Assert.False(Active("RightButton"));
        Assert.True(Active("LeftButton"));
        // CarPos2 holds the shown car's clone in both halves of this test: Bus6 when index 5 is
        // shown here, and Bus4 when index 3 is shown after the two left clicks below.
        Assert.Equal(Find("CarPos2").transform.position, Find("Bus6(Clone)").transform.position);
        Assert.Equal(Find("CarPos4").transform.position, Find("Bus4(Clone)").transform.position);
        Assert.False(Active("Bus3(Clone)"));
        Assert.Equal(Find("CarPos5").transform.position, Find("Bus1(Clone)").transform.position);

        Do("click PlayButton");
        // Play stores the shown index as a one-based name: index 5 becomes "Car6".
        Assert.Equal("Car6", Main.Sington().GetUserData().nowcar);
        Assert.True(WidgetManager.Instance.GetWidget(WidgetName.LevelSelectPanel));

        // After Restart the garage opens on the saved car (index 5), so the choice made by Play
        // survives a restart.
        Restart();
        Load("Garage");
        Assert.Equal(5, Garage().nowCar);
        Assert.False(Active("RightButton"));
        Do("click LeftButton");
        Do("click LeftButton");
        Do("wait 1");
        Assert.Equal(Find("CarPos2").transform.position, Find("Bus4(Clone)").transform.position);
        Assert.Equal(Find("CarPos0").transform.position, Find("Bus6(Clone)").transform.position);
    }

    [Fact]
    public void HiddenButtonsAtTheLastLockedCarPressNothing()
    {
        Load("Garage");
        ShowCar(5);
        // Snapshots every stored pref before the clicks, so any write made by the hidden buttons
        // would make the later comparison fail.
        string prefs = PlayerPrefs.Dump();
        Do("click RightButton");
        Do("click PlayButton");
        // At the last car, RightButton does not move further, and Play on a locked car saves
        // nothing and opens no level panel.
        Assert.Equal(5, Garage().nowCar);
        Assert.Equal(prefs, PlayerPrefs.Dump());
        Assert.False(WidgetManager.Instance.GetWidget(WidgetName.LevelSelectPanel));
    }

    [Fact]
    public void LockedCarsOfferTheirBuyWaysAndCoinsBuyOnlyAfterYesWithEnoughMoney()
    {
        Load("Garage");
        // Index 1 can only be unlocked by an ad, while index 2 offers both coins and real money.
        ShowCar(1);
        Assert.True(Active("CarAdUnlock"));
        Assert.False(Active("CarCashBuy") || Active("CarUsdBuy"));
        Assert.Equal(1f, Scale("CarLock"));
        Assert.Equal(0f, Scale("UpgradeBanner"));
        ShowCar(2);
        Assert.True(Active("CarCashBuy") && Active("CarUsdBuy"));
        Assert.False(Active("CarAdUnlock"));

        // Answering No first checks that a cancelled prompt can be opened again with the same
        // question.
        Do("click CarCashBuy");
        Do("click InfoNo");
        Do("click CarCashBuy");
        Assert.Equal("Do you wanna buy this vehicle?", Text("InfoText"));
        Do("click InfoYes");
        // With 2000 coins against a price of 3000, Yes turns the dialog into the short-of-coins
        // prompt and leaves the car locked.
        Assert.Equal("Not enough coins!\nDo you want to buy some?", Text("InfoText"));
        Assert.False(Garage().GetNowCar().isunlcok);
        Do("click InfoYes");
        Assert.True(WidgetManager.Instance.GetWidget(WidgetName.ShopPanle));
        Assert.Equal(2000, Money);

        // 2000 plus 2000 gives 4000 coins, and buying at 3000 leaves 1000.
        Main.Sington().ChangeCoin(2000);
        Do("click CarCashBuy");
        Do("click InfoYes");
        Do("wait 1");
        Assert.Equal(1000, Money);
        Assert.Equal(Color.white, Look(2).GetColor("_Color"));
        Assert.Equal(0f, Look(2).GetFloat("_white"));
        Assert.Equal(0f, Scale("CarLock"));
        Assert.Equal(1f, Scale("UpgradeBanner"));
        Assert.False(GameObject.Find("InfoWindows(Clone)"));
        // Restart proves the purchase was saved, under "Car3" for index 2.
        Restart();
        Assert.True(Main.Sington().GetCarData("Car3").isunlcok);
    }

    [Fact]
    public void UpgradesSpendTheirPriceUntilLevelFiveWhichHidesTheUpgrade()
    {
        Load("Garage");
        // Each round buys one level with Upgrade then Yes, taking the car from level 2 up to level
        // 5. The HP bar fills to 0.5 plus 0.015 per level, for example 0.545 at level 3.
        for (int level = 2; level <= 5; level++)
        {
            Assert.True(Active("CarInfoButton"));
            Do("click UpgradeButton");
            Do("click InfoYes");
            Assert.Equal(level, Garage().GetNowCar().nowLevel);
            Assert.Equal(0.5f + level * 0.015f, Garage().HP.fillAmount, 4);
        }
        Do("wait 1");
        // Four upgrades at 300 each take 2000 down to 800.
        Assert.Equal(2000 - 4 * 300, Money);
        Assert.Equal(0f, Scale("UpgradeButtonMask"));
        Assert.Equal(0f, Scale("UpgradeBanner2"));
        Assert.False(Active("CarInfoButton"));

        // Index 5 starts at level 1, so the upgrade mask is shown. With 800 coins, the first Yes
        // leaves the level at 1 and the money untouched, and the second Yes opens the shop.
        Garage().cars[5].isunlcok = true;
        ShowCar(5);
        Assert.Equal(1f, Scale("UpgradeButtonMask"));
        Do("click UpgradeButton");
        Do("click InfoYes");
        Do("click InfoYes");
        Assert.Equal(1, Garage().GetNowCar().nowLevel);
        Assert.Equal(800, Money);
        Assert.True(WidgetManager.Instance.GetWidget(WidgetName.ShopPanle));
    }

    [Fact]
    public void RealMoneyUnlocksOnlyWhenPaidAndVideosUnlockOrFullyUpgrade()
    {
        Load("Garage");
        ShowCar(2);
        Do("click CarUsdBuy");
        // Without a paid flag the billing step only logs, and the car stays locked and black.
        Assert.True(Logged("[billing] car3 unpaid"));
        Assert.False(Garage().GetNowCar().isunlcok);
        Assert.Equal(Color.black, Look(2).GetColor("_Color"));

        // Setting testPaid on the SDK singleton makes the next purchase succeed. The purchase
        // unlocks the car at level 1, and a second real-money click on the now-owned car raises it
        // straight to level 5.
        ZallalinSDK.Instance().testPaid = true;
        Do("click CarUsdBuy");
        Assert.True(Garage().GetNowCar().isunlcok);
        Assert.Equal(Color.white, Look(2).GetColor("_Color"));
        Assert.Equal(1, Garage().GetNowCar().nowLevel);
        Do("click CarUsdBuy");
        Assert.Equal(5, Garage().GetNowCar().nowLevel);

        ShowCar(3);
        // Index 3 unlocks from its ad button. The ad upgrade logs a video and sets level 5, and
        // both facts are read back after Restart as "Car4".
        Do("click CarAdUnlock");
        Assert.True(Garage().GetNowCar().isunlcok);
        Do("click AdUpgradeButton");
        Assert.True(Logged("[ad] video"));
        Assert.Equal(5, Garage().GetNowCar().nowLevel);
        Restart();
        Assert.True(Main.Sington().GetCarData("Car4").isunlcok);
        Assert.Equal(5, Main.Sington().GetCarData("Car4").nowLevel);
    }

    [Fact]
    public void LevelSelectPanelLocksAndStarsFromTheRecordsShowsTheChosenLevelAndStartsIt()
    {
        // The records are seeded before Load, so the panel builds its locks and stars from them:
        // level 2 is unlocked and level 1 has two stars.
        Main.Sington().GetNowLevelData(2).isunlcok = true;
        Main.Sington().GetNowLevelData(1).nowStars = 2;
        Load("Garage");
        Do("click PlayButton");
        Assert.False(Active("LevelIcon2Lock"));
        Assert.True(Active("LevelIcon3Lock"));
        Assert.Equal(new[] { true, true, false }, new[] { 1, 2, 3 }.Select(k => Active("LevelIcon1Star" + k)));
        // Ends with level 1 chosen: the click on locked level 3 leaves the choice unchanged.
        Do("click LevelIcon2");
        Do("click LevelIcon1");
        Do("click LevelIcon1");
        Do("click LevelIcon3");
        Assert.Equal(1, Main.Sington().GetUserData().nowlevel);
        Assert.True(Active("LevelIcon1Chosen"));
        Assert.False(Active("LevelIcon2Chosen") || Active("LevelIcon3Chosen"));
        Assert.Equal("2", Text("LevelIcon2Text1"));
        Do("wait 1");
        Assert.Equal(new[] { "Level 1", "1000" }, new[] { Text("LetterName"), Text("LetterMoney") });
        Assert.Equal("People/1", Find("LetterPhoto").GetComponent<tk2dSprite>().CurrentSpriteName);
        // Starting from the letter loads InGame with the chosen level's prefab, "Level1(Clone)".
        Do("click LetterStart");
        Do("wait 5");
        Assert.Equal("InGame", Application.loadedLevelName);
        Assert.NotNull(Find("Level1(Clone)"));
    }

    [Fact]
    public void TopBarTogglesPanelsOpensShopTabsAndGoesBackToCover()
    {
        Load("Garage");
        // Kept so that, after the scene changes, the handler check at the end can look for
        // delegates still bound to this bar.
        TopBarW bar = UnityEngine.Object.FindObjectOfType<TopBarW>();
        Do("click TopDaily");
        Assert.True(Active("TopDailySelected"));
        Do("click TopSetting");
        Assert.True(Active("TopSettingSelected"));
        Assert.False(Active("TopDailySelected"));
        // With Daily and Setting both opened, the widget stack holds two entries. Clicking Setting
        // again closes only its panel, and DailyBackButton empties the stack.
        Assert.Equal(2, WidgetManager.Instance.nowStackSize);
        Do("click TopSetting");
        Assert.False(GameObject.Find("SettingPanel(Clone)"));
        Assert.False(Active("TopSettingSelected"));
        Do("click DailyBackButton");
        Assert.Equal(0, WidgetManager.Instance.nowStackSize);

        Do("click TopCash");
        Assert.True(Active("CashPanel"));
        // The shop tabs are exclusive: opening the item tab hides the cash tab.
        Do("click TopEMP");
        Assert.True(Active("ItemPanel"));
        Assert.False(Active("CashPanel"));
        // Two Back clicks are needed with the shop open before the game returns to Cover.
        Do("click TopBack");
        Do("click TopBack");
        Do("wait 4");
        Assert.Equal("Cover", Application.loadedLevelName);
        // Reads the private static OnGetReward delegate by reflection. A null delegate (no
        // subscribers) is treated as an empty list, and no remaining handler may target the bar
        // from the unloaded scene.
        System.Delegate handlers = (System.Delegate)typeof(DailyBonusControl).GetField("OnGetReward",
            System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
        Assert.DoesNotContain(handlers?.GetInvocationList() ?? new System.Delegate[0], h => ReferenceEquals(h.Target, bar));
    }

    [Fact]
    public void DailyRedPointStaysLitUntilTodaysVideoRewardIsTaken()
    {
        Load("Garage");
        Do("click TopDaily");
        Do("click GetRewardButton");
        Do("wait 1");
        // Collecting the daily reward alone leaves the red point lit. Only the video reward clears
        // it, and it stays off after the scene is reloaded.
        Assert.True(Active("TopDailyRedPoint"));
        Do("click WatchAdButton");
        Do("wait 1");
        Assert.False(Active("TopDailyRedPoint"));
        Load("Garage");
        Assert.False(Active("TopDailyRedPoint"));
    }
}
