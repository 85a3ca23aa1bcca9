/*
 * Runs a garage screen where the player steps through the cars stored in game data, sees each one
 * as a model in a carousel, and buys or upgrades the selected car. Start loads every car record,
 * creates one display model per car, and restores the index of the user's saved car; FreashPage
 * then rebuilds the whole page from nowCar. The arrow handlers change nowCar and call FreashPage,
 * which calls SetCarShow to tween the models into their slots. Each purchase or upgrade path
 * (coins after a confirmation dialog, real-money billing, rewarded video) changes the current car
 * record and then calls FreashPage again.
 */
using DarkTonic.MasterAudio;
using DG.Tweening;
using eeGames;
using eeGames.Widget;
using GameDataEditor;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class GarageMain : ZallalinComponent {

    /// <summary>
    /// Index of the selected car, shared by cars, carShows and carsState; it stays 0 when no car
    /// key matches the user's saved car.
    /// </summary>
    public int nowCar = 0;

    public List<GDECarData> cars = new List<GDECarData>();

    public Transform busSpace;
 
    /// <summary>
    /// Filled in the same loop as carsState, so entry i of cars, carShows and carsState all
    /// describe the same car.
    /// </summary>
    public List<GameObject> carShows = new List<GameObject>();

    public List<CarSelectButton> carsState = new List<CarSelectButton>();

    public Image speedLevel;
    public Image ARMOR;
    public Image HP;

    public Text upDateNeedMoney;
    public Text carNeedMoney;
    public Text carNeedUSD;

    public float moveTime = .5f;

    /// <summary>
    /// Remembers whether the lock panel is showing, so the CarLock and UpgradeBanner tweens only
    /// fire when the state flips; because it starts false, an unlocked first car plays no tween.
    /// </summary>
    private bool isnowPageLock = false;

    /// <summary>
    /// Slot 2 is the centre for the selected car, slots 1 and 0 hold the next cars, slots 3 and 4
    /// the previous ones, and slot 5 is where hidden models are parked, so at least six entries are
    /// needed.
    /// </summary>
    public Transform[] carPositions;

    public GameObject CarInfoButton;
    public Button CashBuyCarButton;
    public Button UsdBuyButton;

    public Button CashUpgatdeButton;
   
    public Button LeftButton;
    public Button RightButton;

    public SetBuyWay setBuyWay;

    private void Start()
    {
        CashBuyCarButton.onClick.AddListener(BuyCar);
        UsdBuyButton.onClick.AddListener(OnRealMoneyBuy);
        CashUpgatdeButton.onClick.AddListener(OnClickUpdate);
        LeftButton.onClick.AddListener(OnLeft);
        RightButton.onClick.AddListener(OnRight);

        var keylist = Main.Sington().GetKeysBySchema("Car");

        for (int i = 0; i < keylist.Count; i++)
        {
            GDECarData tempCarData;
            // The result is added whether or not the lookup succeeds, which keeps the list aligned
            // with keylist.
            Main.Sington().GetGameDate().TryGetCustom(keylist[i], out tempCarData);
            cars.Add(tempCarData);
        }

        for (int i = 0; i < cars.Count; i++)
        {
            // Each model is loaded from the prefab named by the car's toshow field; its
            // CarSelectButton is stored at the same index.
            var target = (GameObject)GameObject.Instantiate(Resources.Load("ShowBus/" + cars[i].toshow));
            target.transform.SetParent(busSpace, false);

            carShows.Add(target);
            carsState.Add(target.GetComponent<CarSelectButton>());

            if (cars[i].Key == Main.Sington().GetUserData().nowcar)
            {
                nowCar = i;
            }
           
        }
        // At the ends of the list the arrow pointing past them is hidden; with a single car both
        // arrows are hidden.
        LeftButton.gameObject.SetActive(nowCar > 0);
        RightButton.gameObject.SetActive(nowCar < cars.Count - 1);

        FreashPage();

       
    }

    public GDECarData GetNowCar()
    {
        return cars[nowCar];
    }

    public void OnLeft()
    {
        if (!RightButton.gameObject.activeSelf)
        {
            RightButton.gameObject.SetActive(true);
        }
        // The Left button is only visible while nowCar > 0, so the clamp to 0 mainly hides the
        // button once the first car is reached.
        nowCar--;
        if (nowCar <= 0)
        {
            nowCar = 0;
            LeftButton.gameObject.SetActive(false);
        }
       
        FreashPage();
        // Hiding and then showing the info panel replays its tween for the newly selected car.
        UITween.HideTween("CarInfo");
        UITween.ShowTween("CarInfo");

        MasterAudio.PlaySound("soso");
    }

    public void OnRight()
    {
        if (!LeftButton.gameObject.activeSelf)
        {
            LeftButton.gameObject.SetActive(true);
        }
        nowCar++;
        // Equality is enough here because the Right button is hidden at the last index and cannot
        // step past it.
        if (nowCar == cars.Count - 1)
        {
            nowCar = cars.Count - 1;
            RightButton.gameObject.SetActive(false);
        }

        FreashPage();
        UITween.HideTween("CarInfo");
        UITween.ShowTween("CarInfo");

        MasterAudio.PlaySound("soso");
    }

    /// <summary>
    /// Places the selected car in slot 2, up to two following cars in slots 1 and 0, and up to two
    /// preceding cars in slots 3 and 4; every other model is deactivated and moved to slot 5.
    /// Example with six cars and CarNumber 4: car 5 goes to slot 1, car 4 to slot 2, car 3 to slot
    /// 3, car 2 to slot 4, and cars 0 and 1 are parked. The first two branches index CarNumber + 2,
    /// so they assume that many models exist.
    /// </summary>
    public void SetCarShow(int CarNumber)
    {

        if (CarNumber == 0)
        {
            for (int i = 0; i < carShows.Count; i++)
            {
                if (i != CarNumber + 2 && i != CarNumber + 1 && i != CarNumber)
                {
                    if (carShows[i].activeSelf)
                    {
                        carShows[i].gameObject.SetActive(false);
                    }
                    SetPosition(carShows[i], carPositions[5], false);
                }
            }
            SetPosition(carShows[CarNumber + 2], carPositions[0]);
            SetPosition(carShows[CarNumber + 1], carPositions[1]);
            SetPosition(carShows[CarNumber], carPositions[2]);
        }
        else if (CarNumber == 1)
        {
            for (int i = 0; i < carShows.Count; i++)
            {
                if (i != CarNumber + 2 && i != CarNumber + 1 && i != CarNumber && i != CarNumber - 1)
                {
                    if (carShows[i].activeSelf)
                    {
                        carShows[i].gameObject.SetActive(false);
                    }
                    SetPosition(carShows[i], carPositions[5], false);
                }
            }
            SetPosition(carShows[CarNumber + 2], carPositions[0]);
            SetPosition(carShows[CarNumber + 1], carPositions[1]);
            SetPosition(carShows[CarNumber], carPositions[2]);
            SetPosition(carShows[CarNumber - 1], carPositions[3]);
        }
        else if (CarNumber == carShows.Count - 1)
        {
            for (int i = 0; i < carShows.Count; i++)
            {
                if (i != CarNumber - 2 && i != CarNumber && i != CarNumber - 1)
                {
                    if (carShows[i].activeSelf)
                    {
                        carShows[i].gameObject.SetActive(false);
                    }

                    SetPosition(carShows[i], carPositions[5], false);
                }
            }
            SetPosition(carShows[CarNumber], carPositions[2]);
            SetPosition(carShows[CarNumber - 1], carPositions[3]);
            SetPosition(carShows[CarNumber - 2], carPositions[4]);
        }
        else if (CarNumber == carShows.Count - 2)
        {
            for (int i = 0; i < carShows.Count; i++)
            {
                if (i != CarNumber - 2 && i != CarNumber + 1 && i != CarNumber && i != CarNumber - 1)
                {
                    if (carShows[i].activeSelf)
                    {
                        carShows[i].gameObject.SetActive(false);
                    }
                    SetPosition(carShows[i], carPositions[5], false);
                }
            }
            SetPosition(carShows[CarNumber + 1], carPositions[1]);
            SetPosition(carShows[CarNumber], carPositions[2]);
            SetPosition(carShows[CarNumber - 1], carPositions[3]);
            SetPosition(carShows[CarNumber - 2], carPositions[4]);
        }
        else
        {
            for (int i = 0; i < carShows.Count; i++)
            {
                if (i != CarNumber + 2 && i != CarNumber + 1 && i != CarNumber && i != CarNumber - 1 && i != CarNumber - 2)
                {
                    if (carShows[i].activeSelf)
                    {
                        carShows[i].gameObject.SetActive(false);
                    }
                    SetPosition(carShows[i], carPositions[5], false);
                }
            }
            SetPosition(carShows[CarNumber + 2], carPositions[0]);
            SetPosition(carShows[CarNumber + 1], carPositions[1]);
            SetPosition(carShows[CarNumber], carPositions[2]);
            SetPosition(carShows[CarNumber - 1], carPositions[3]);
            SetPosition(carShows[CarNumber - 2], carPositions[4]);
        }

    }

    /// <summary>
    /// Position and rotation are always tweened over moveTime, but scale only when setActive is
    /// true, so parked models keep their last scale.
    /// </summary>
    public void SetPosition(GameObject target, Transform trangetTransform, bool setActive = true)
    {
        if (setActive)
        {
            if (!target.activeSelf)
            {
                target.SetActive(true);
            }
        }

        target.transform.DOMove(trangetTransform.position, moveTime);

        target.transform.DORotate(trangetTransform.eulerAngles, moveTime);

        if (!setActive)
        {
            return;
        }
        target.transform.DOScale(trangetTransform.localScale, moveTime);
    }



    public void FreashPage(bool recreatCarIcon = true)
    {
        // Locks every CarSelectButton and turns off its rotation, then unlocks and rotates only
        // the selected car if it is already owned.
        NotificationCenter.DefaultCenter.PostNotification(this, "ResetRotation");
        
        for (int i = 0; i < cars.Count; i++)
        {
            carsState[i].Setlock();
            carsState[i].useRota = false;
            
        }

        if (cars[nowCar].isunlcok)
        {
            carsState[nowCar].useRota = true;
            carsState[nowCar].UnLock();
        }

        SetCarShow(nowCar);


        if (cars[nowCar].isunlcok)
        {
            if (isnowPageLock)
            {
                UITween.HideTween("CarLock");

                UITween.ShowTween("UpgradeBanner");

                isnowPageLock = false;
            }
        }

        else
        {   
            // For a locked car, the buy widget is told which unlock method this car uses.
            setBuyWay.SetBuyState(cars[nowCar].unlockWay);
            if (!isnowPageLock)
            {

                UITween.ShowTween("CarLock");

                UITween.HideTween("UpgradeBanner");

                isnowPageLock = true;
            }
        }

        carNeedMoney.text = "" + cars[nowCar].money;
        carNeedUSD.text = GetNowCar().buycarneedrealmoney;
        upDateNeedMoney.text = "" + cars[nowCar].upDateMoney;

        // Level 5 is treated as the maximum: the upgrade mask, the second banner and the info
        // button are hidden once it is reached.
        if (cars[nowCar].nowLevel >= 5)
        {
            UITween.HideTween("UpgradeButtonMask");

            UITween.HideTween("UpgradeBanner2");

            if (CarInfoButton.activeSelf)
            {
                CarInfoButton.SetActive(false);
            }

        }
        else
        {
            UITween.ShowTween("UpgradeButtonMask");

            UITween.ShowTween("UpgradeBanner2");

            if (!CarInfoButton.activeSelf)
            {
                CarInfoButton.SetActive(true);
            }

        }

        // All three bars use the same formula: 0.5, plus 0.04 per car index, plus 0.015 per level.
        // Car index 3 at level 2 gives 0.5 + 0.12 + 0.03 = 0.65. Dividing by the maxima of 1
        // leaves the value unchanged.
        var speed = .5f + nowCar * .04f + cars[nowCar].nowLevel * .015f;
        var armor = .5f + nowCar * .04f + cars[nowCar].nowLevel * .015f;
        var hp = .5f + nowCar * .04f + cars[nowCar].nowLevel * .015f;

        var maxspeed = 1f;
        var maxArmor = 1f;
        var maxHp = 1f;

        speedLevel.fillAmount = speed / maxspeed;
        ARMOR.fillAmount = armor / maxArmor;
        HP.fillAmount = hp / maxHp;
    }

    public void OnFullUpdate()
    {
        // The rewarded video reports back through OnUnityVideoAdCompleted, which sets the current
        // car straight to level 5.
        ZallalinSDK.Instance().WatchRewardUnityVideoAd(this);
    }

    public override void OnUnityVideoAdCompleted()
    {
        cars[nowCar].nowLevel = 5;

        FreashPage();

        MasterAudio.PlaySound("upgrade");
    }

    public void OnClickUpdate()
    {
        // The last argument names the private UpgradeYes method below, which nothing else in this
        // class calls, so renaming that method requires changing this string as well.
        InfoWindowsCtrl.AddInfo(gameObject, "Do you wanna upgrade this vehicle?", "UpgradeYes");
    }

    void UpgradeYes()
    {
        // Cash is only spent when the balance covers the upgrade price; otherwise a second dialog
        // offers the shop through GoShop.
        if (Main.Sington().GetUserData().money >= cars[nowCar].upDateMoney)
        {
            Main.Sington().SpendCash(cars[nowCar].upDateMoney);
            cars[nowCar].nowLevel += 1;

            FreashPage();

            MasterAudio.PlaySound("upgrade");

        }
        else
        {
            InfoWindowsCtrl.AddInfo(gameObject, "Not enough coins!\nDo you want to buy some?", "GoShop");
        }
    }

    public void BuyCar()
    {
        InfoWindowsCtrl.AddInfo(gameObject, "Do you wanna buy this vehicle?", "BuyCarYes");
    }

    void BuyCarYes()
    {
        // Same check-then-spend pattern as UpgradeYes, using the car's purchase price and marking
        // the car unlocked on success.
        if (Main.Sington().GetUserData().money >= cars[nowCar].money)
        {
            Main.Sington().SpendCash(cars[nowCar].money);

            cars[nowCar].isunlcok = true;

            FreashPage();

            MasterAudio.PlaySound("Buy");
            MasterAudio.PlaySound("CarOpen");
        }
        else
        {
            InfoWindowsCtrl.AddInfo(gameObject, "Not enough coins!\nDo you want to buy some?", "GoShop");
        }
    }

    public void OnRealMoneyBuy()
    {
        // Bills the store product named by the current car's key; the result arrives in
        // BuySucceeded.
        ZallalinSDK.Instance().BillItem(this,GetNowCar().buycarkeykey);
    }

    /// <summary>
    /// A success on a locked car counts as buying that car and also turns off interstitial and
    /// banner ads; on an owned car it counts as a full upgrade to level 5. Both branches act on
    /// whichever car is selected when the callback arrives.
    /// </summary>
    public override void BuySucceeded()
    {    
        if (!GetNowCar().isunlcok)
        {
            GetNowCar().isunlcok = true;
            FreashPage();

            MasterAudio.PlaySound("Buy");
            MasterAudio.PlaySound("CarOpen");

            ZallalinSDK.Instance().CloseAdMobeInterstitialAllTheTime();
            ZallalinSDK.Instance().CloseAdMobeBannerAllTheTime();
        }
        else
        {
            cars[nowCar].nowLevel = 5;

            FreashPage();
            MasterAudio.PlaySound("upgrade");
        }

    }

    public void WatchAdsUnLockCar()
    {
        // Unlocks the current car with no cost or check of its own.
        GetNowCar().isunlcok = true;
        FreashPage();

        MasterAudio.PlaySound("Buy");
        MasterAudio.PlaySound("CarOpen");
    }

    void GoShop()
    {
        WidgetManager.Instance.Push(WidgetName.ShopPanle);
    }

    public void Play()
    {
        // Saves the selected car's key, which Start uses on the next visit to restore nowCar,
        // before opening level selection.
        Main.Sington().GetUserData().nowcar = GetNowCar().Key;

        WidgetManager.Instance.Push(WidgetName.LevelSelectPanel);
    }
}
