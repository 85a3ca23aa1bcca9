// The host's shop widget (ShopPanle), daily bonus (DailyPanle widget, DailyBonusCanvas prefab) and the old Shop scene
// with its special offer and the daily bonus debug helper.
using System.Collections.Generic;
using eeGames.Widget;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Coins for daily bonus days 1 to 7, indexed by day minus one (day 3 gives 300); DailyBonus
    /// reads all seven entries.
    /// </summary>
    static readonly int[] dayCash = { 100, 200, 300, 500, 800, 1000, 2000 };

    /// <summary>
    /// Registers the shop widget, two daily bonus prefabs, the special offer item and the old Shop
    /// scene; the two daily prefabs differ only in root name, the DailyW component and the close
    /// method name.
    /// </summary>
    static void RegisterShop()
    {
        Engine.RegisterPrefab("ShopPanle", ShopPanle);
        Engine.RegisterPrefab("DailyPanle", () =>
        {
            GameObject root = Obj("DailyPanle");
            root.AddComponent<DailyW>();
            DailyBonus(root.transform, "OnBack");
            return root;
        });
        Engine.RegisterPrefab("DailyBonusCanvas", () =>
        {
            GameObject root = Obj("DailyBonusCanvas");
            DailyBonus(root.transform, "OnClose");
            return root;
        });
        // The special offer item is a bare UI image; OldShop loads an object of this same name
        // through Resources.Load for its offer loader.
        Engine.RegisterPrefab("SpecialOfferItem", () =>
        {
            GameObject item = Obj("SpecialOfferItem");
            item.AddComponent<RectTransform>();
            item.AddComponent<Image>();
            return item;
        });
        Engine.RegisterScene("Shop", OldShop);
    }

    /// <summary>
    /// Builds the shop widget: two tabs with their panels, four cash pack buttons, three weapon
    /// packs each with a counter, and two VIP buttons that share one weapon mask.
    /// </summary>
    static GameObject ShopPanle()
    {
        GameObject root = Obj("ShopPanle");
        ShopPanel shop = root.AddComponent<ShopPanel>();
        shop.cashButtonClick = StateButton("CashTab", root.transform);
        shop.ItemButtonClick = StateButton("ItemTab", root.transform);
        shop.cashPanel = Obj("CashPanel", root.transform);
        shop.itemPanel = Obj("ItemPanel", root.transform);
        // One button per "cash" pack of gde_data (cash1..cash4), in the data's order.
        shop.cashButton = new BuyCashButton[4];
        // cashIcon holds one new empty sprite for each cash button, at the same index.
        shop.cashIcon = new Sprite[4];
        for (int i = 0; i < 4; i++)
        {
            string name = "BuyCash" + (i + 1);
            BuyCashButton b = UIButton(name, shop.cashPanel.transform).gameObject.AddComponent<BuyCashButton>();
            b.priceText = Label(name + "Price", b.transform);
            b.coinsText = Label(name + "Coins", b.transform);
            shop.cashButton[i] = b;
            shop.cashIcon[i] = new Sprite();
        }
        // kinds and prices line up by index: 0 is Oil at 2000, 1 Boost at 3000, 2 EMP at 4000, and
        // index i is also cast straight to WeaponBuyButton.weaponType and WeaponShow.moneyType.
        string[] kinds = { "Oil", "Boost", "EMP" };
        int[] prices = { 2000, 3000, 4000 };
        shop.weapons = new weaponData[3];
        shop.weaponButtons = new WeaponBuyButton[3];
        // The mask is created once under the item panel and handed to both VIP buttons.
        GameObject mask = Obj("WeaponMask", shop.itemPanel.transform);
        for (int i = 0; i < 3; i++)
        {
            // Each weapon pack sells a number of 3 at the same price that its button shows.
            shop.weapons[i] = new weaponData { weaponIcon = new Sprite(), price = prices[i], number = 3 };
            WeaponBuyButton w = Add<WeaponBuyButton>(kinds[i] + "Pack", shop.itemPanel.transform);
            w._weaponType = (WeaponBuyButton.weaponType)i;
            w.price = prices[i];
            w.iconImage = Add<Image>(kinds[i] + "PackIcon", w.transform);
            w.priceText = Label(kinds[i] + "PackPrice", w.transform);
            w.numberText = Label(kinds[i] + "PackNumber", w.transform);
            w.cashBuyButton = UIButton("Buy" + kinds[i], w.transform);
            shop.weaponButtons[i] = w;
            // The counters are parented to the widget root, not to the item panel.
            WeaponShow counter = Add<WeaponShow>(kinds[i] + "Count", root.transform);
            counter._moneyType = (WeaponShow.moneyType)i;
            counter.text = counter.gameObject.AddComponent<Text>();
        }
        // i is passed as OnBuy's argument, so VIP1 calls OnBuy(1) and VIP2 calls OnBuy(2); each
        // holds one default VIPData.
        for (int i = 1; i <= 2; i++)
        {
            VIPbuyButton vip = UIButton("VIP" + i, shop.itemPanel.transform).gameObject.AddComponent<VIPbuyButton>();
            vip.vips = new[] { new VIPData() };
            vip.weaponMask = mask;
            vip.GetComponent<Button>().onClick.AddPersistentListener(vip, "OnBuy", i);
        }
        return root;
    }

    // The daily bonus: seven CoinItem days in a scrolled row, the claim and video buttons, and the RewardResponses
    // that the days' reward events call (its doubling part has its own video button).
    static void DailyBonus(Transform parent, string backMethod)
    {
        // backMethod names the DailyBonusControl method that the last button calls; the callers
        // pass "OnBack" for the panel and "OnClose" for the canvas.
        GameObject go = Obj("DailyBonus", parent);
        DailyBonusControl control = go.AddComponent<DailyBonusControl>();
        control.dayList = new List<OneDayItem>();
        // dayList starts empty, while oneDayDate gets an entry for each of the seven days in the
        // loop below.
        control.oneDayDate = new oneDayDate[7];

        GameObject rewards = Obj("Rewards", go.transform);
        RewardResponses responses = rewards.AddComponent<RewardResponses>();
        responses.cashAnim = NamedTween("CashAnim", rewards.transform, true).gameObject;
        responses.cashAnimText = Label("CashAnimText", responses.cashAnim.transform);
        responses.MoneyImage = NamedTween("MoneyImage", rewards.transform, true).gameObject;
        responses.FlyText = Label("FlyText", responses.MoneyImage.transform);
        // RewardText starts as "+" followed by day one's cash, so "+100".
        responses.TargetText = Label("RewardText", rewards.transform, "+" + dayCash[0]);
        responses.TargetTotalText = Label("RewardTotal", rewards.transform, "0");
        responses.TargetMultiText = Label("RewardMulti", rewards.transform, "x2");
        // The double button gets WatchAdGetReward on the Rewards object and RewardWatchAdButton on
        // itself; its available and unavailable sprites are new empty sprites.
        Button doubleButton = UIButton("DoubleButton", rewards.transform);
        rewards.AddComponent<WatchAdGetReward>().watchAdButton = doubleButton;
        RewardWatchAdButton doubleAd = doubleButton.gameObject.AddComponent<RewardWatchAdButton>();
        doubleAd.adStateImage = doubleButton.GetComponent<Image>();
        doubleAd.adStateAvailableText = Label("DoubleReady", doubleButton.transform);
        doubleAd.adStateNoAvailableText = Label("DoubleNotReady", doubleButton.transform);
        doubleAd.availableSprite = new Sprite();
        doubleAd.noAvailableSprite = new Sprite();

        GameObject scroll = Obj("DayScroll", go.transform);
        scroll.AddComponent<ScrollRect>();
        GameObject row = Obj("DayRow", scroll.transform);
        row.AddComponent<RectTransform>();
        row.AddComponent<HorizontalLayoutGroup>();
        // Each day i gets its data entry and a CoinItem cell; cells sit 150 apart starting at x
        // 75, so Day1 is at 75 and Day7 at 975.
        for (int i = 0; i < 7; i++)
        {
            string n = "Day" + (i + 1);
            control.oneDayDate[i] = new oneDayDate { dayText = "Day " + (i + 1), nomalIcons = new Sprite(), nomalCash = dayCash[i], ADMulti = "x2" };
            GameObject cell = Obj(n, row.transform);
            cell.AddComponent<RectTransform>().anchoredPosition = new Vector2(75 + 150 * i, 0);
            CoinItem day = cell.AddComponent<CoinItem>();
            day.DayText = Label(n + "Text", cell.transform);
            day.nomalIcon = Add<Image>(n + "Icon", cell.transform);
            day.nomalRewardShow = Obj(n + "Normal", cell.transform);
            day.normalCash = Label(n + "Cash", day.nomalRewardShow.transform);
            day.ADRewardShow = Obj(n + "Ad", cell.transform);
            day.ADMulti = Label(n + "Multi", day.ADRewardShow.transform);
            day.ADMulti2 = Label(n + "Multi2", cell.transform);
            day.hasGotRewardShow = Obj(n + "Got", cell.transform);
            day.sound = new AudioClip();
            day.todayReward = new[] { new UnityEvent() };
            // Both the normal claim event and the watch-ad event call RewardResponses.CoinReward
            // with that day's plain cash, such as 300 on day 3; no doubling is applied in this
            // argument.
            day.todayReward[0].AddPersistentListener(responses, "CoinReward", dayCash[i]);
            day.watchADsReward = new[] { new UnityEvent() };
            day.watchADsReward[0].AddPersistentListener(responses, "CoinReward", dayCash[i]);
        }
        DayLayoutMove move = go.AddComponent<DayLayoutMove>();
        move.LayoutRoot = row.GetComponent<RectTransform>();
        // 375 is two and a half cells at the 150 spacing used above.
        move.offset_XX = 375;

        control.getRewardButton = UIButton("GetRewardButton", go.transform);
        // The watch button calls OnClickWatchVideo on its own RewardWatchAdButtonItem, and the
        // control also holds that item as watchAdToGetMoreReward.
        Button watch = UIButton("WatchAdButton", go.transform);
        RewardWatchAdButtonItem ad = watch.gameObject.AddComponent<RewardWatchAdButtonItem>();
        watch.onClick.AddPersistentListener(ad, "OnClickWatchVideo");
        ad.adStateImage = watch.GetComponent<Image>();
        ad.adStateAvailableText = Label("AdReady", watch.transform);
        ad.adStateNoAvailableText = Label("AdNotReady", watch.transform);
        ad.availableSprite = new Sprite();
        ad.noAvailableSprite = new Sprite();
        control.watchAdToGetMoreReward = ad;
        // The button's name follows the method: "OnBack" gives DailyBackButton, and any other
        // value gives DailyCloseButton; a click calls backMethod on the control.
        UIButton(backMethod == "OnBack" ? "DailyBackButton" : "DailyCloseButton", go.transform, control, backMethod);
    }

    // The old shop: coin packs and item counts under the "Coins" and "Items" tweens, tk2d buttons, the special offer
    // (its icon counts down while shown; the panel holds the loaded offer item) and the daily bonus debug buttons.
    static void OldShop()
    {
        GameObject root = Obj("Shop");
        root.AddComponent<Shop>();
        Tk2dButton<tk2dUIItem>("HomeButton", root.transform, root, "OnHome");
        Tk2dButton<tk2dUIItem>("BackButton", root.transform, root, "OnBack");
        Tk2dButton<tk2dUIItem>("CoinsTab", root.transform, root, "ShowCoins");
        Tk2dButton<tk2dUIItem>("ItemsTab", root.transform, root, "ShowItems");
        // Packs, usd and add line up by index: CoinPack1 costs 0.99 for 5000 coins, CoinPack2 4.99
        // for 35000, and NoAdsPack 2.99 for 20000.
        UITween coins = NamedTween("Coins", root.transform, true);
        string[] packs = { "CoinPack1", "CoinPack2", "NoAdsPack" };
        float[] usd = { 0.99f, 4.99f, 2.99f };
        int[] add = { 5000, 35000, 20000 };
        for (int i = 0; i < packs.Length; i++)
        {
            BuyCoinsButton b = Add<BuyCoinsButton>(packs[i], coins.transform);
            // Each pack's buy button calls ClickBuy on the pack's own object.
            Tk2dButton<tk2dUIItem>(packs[i] + "Buy", b.transform, b.gameObject, "ClickBuy");
            b.needmoneytxt = Add<tk2dTextMesh>(packs[i] + "Price", b.transform);
            b.addCoinstxt = Add<tk2dTextMesh>(packs[i] + "Coins", b.transform);
            b.needmoney = usd[i];
            b.addCoins = add[i];
            // key is the lower-cased pack name, such as "coinpack1", and only index 2, NoAdsPack,
            // sets removeAd.
            b.key = packs[i].ToLower();
            b.removeAd = i == 2;
        }
        UITween items = NamedTween("Items", root.transform, true);
        ItemsInfo info = Add<ItemsInfo>("ItemsInfo", items.transform);
        info.boost = Add<EasyFontTextMesh>("ItemsBoost", info.transform);
        info.oil = Add<EasyFontTextMesh>("ItemsOil", info.transform);
        info.emp = Add<EasyFontTextMesh>("ItemsEmp", info.transform);
        Tk2dButton<tk2dUIItem>("ItemsInfoButton", info.transform, info.gameObject, "OnShop");

        // The offer button calls OnShow; OfferTime sits on the button and OfferTime2 inside the
        // panel, and both belong to the same SpecialOfferTime.
        SpecialOfferTime offer = UIButton("SpecialOffer", root.transform).gameObject.AddComponent<SpecialOfferTime>();
        offer.GetComponent<Button>().onClick.AddPersistentListener(offer, "OnShow");
        offer.remainTime = Label("OfferTime", offer.transform);
        UITween panel = NamedTween("OfferPanel", root.transform, true);
        offer.special = panel.gameObject;
        offer.remainTime2 = Label("OfferTime2", panel.transform);
        UIButton("OfferCloseButton", panel.transform, offer, "OnClose");
        GameObject loader = Obj("OfferLoader", panel.transform);
        // The loader area has a fixed size of 400 by 300 and takes its item prefab by the resource
        // name "SpecialOfferItem".
        loader.AddComponent<RectTransform>().sizeDelta = new Vector2(400, 300);
        loader.AddComponent<Image>();
        loader.AddComponent<SpecialOfferLoader>().specialOfferStoreItemPrefab = (GameObject)Resources.Load("SpecialOfferItem");

        // The debug buttons call OnOpen and OneDayLater on DailyBonusExample.
        DailyBonusExample example = Add<DailyBonusExample>("DailyDebug", root.transform);
        UIButton("DailyOpenButton", example.transform, example, "OnOpen");
        UIButton("OneDayLaterButton", example.transform, example, "OneDayLater");
    }
}
