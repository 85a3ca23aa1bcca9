// The host's Garage scene (garage, top bar, widget canvas) and the prefabs it loads: ShowBus/<car>, LevelSelectPanel, InfoWindows.
using eeGames.Widget;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void RegisterGarage()
    {
        Engine.RegisterScene("Garage", () =>
        {
            Transform canvas = Obj("GarageCanvas").transform;
            canvas.gameObject.AddComponent<WidgetManager>();
            GarageMain g = Add<GarageMain>("Garage", canvas);
            g.gameObject.AddComponent<GarageW>();
            Transform t = g.transform;
            g.busSpace = Obj("BusSpace", t).transform;
            g.carPositions = new Transform[6];
            for (int i = 0; i < 6; i++)
            {
                Transform p = g.carPositions[i] = Obj("CarPos" + i, t).transform;
                p.position = new Vector3(i == 5 ? 100 : (2 - i) * 3, 0, i == 2 ? 0 : 2);
                p.eulerAngles = new Vector3(0, (i - 2) * 20, 0);
                p.localScale = Vector3.one * (i == 2 ? 1.2f : 0.8f);
            }
            Transform info = NamedTween("CarInfo", t, true).transform;
            g.speedLevel = Add<Image>("SpeedBar", info);
            g.ARMOR = Add<Image>("ArmorBar", info);
            g.HP = Add<Image>("HpBar", info);
            g.CarInfoButton = Obj("CarInfoButton", info);
            Transform carLock = NamedTween("CarLock", t, false).transform;
            g.carNeedMoney = Label("CarPrice", carLock);
            g.carNeedUSD = Label("CarUsd", carLock);
            g.CashBuyCarButton = UIButton("CarCashBuy", carLock);
            g.UsdBuyButton = UIButton("CarUsdBuy", carLock);
            g.setBuyWay = carLock.gameObject.AddComponent<SetBuyWay>();
            g.setBuyWay.cashBuyButton = g.CashBuyCarButton.gameObject;
            g.setBuyWay.realMoneyBuyButton = g.UsdBuyButton.gameObject;
            g.setBuyWay.watchADButton = UIButton("CarAdUnlock", carLock, g, "WatchAdsUnLockCar").gameObject;
            Transform banner = NamedTween("UpgradeBanner", t, true).transform;
            Transform mask = NamedTween("UpgradeButtonMask", banner, true).transform;
            g.upDateNeedMoney = Label("UpgradePrice", mask);
            g.CashUpgatdeButton = UIButton("UpgradeButton", mask);
            UIButton("AdUpgradeButton", NamedTween("UpgradeBanner2", banner, true).transform, g, "OnFullUpdate");
            g.LeftButton = UIButton("LeftButton", t);
            g.RightButton = UIButton("RightButton", t);
            UIButton("PlayButton", banner, g, "Play");

            TopBarW top = Add<TopBarW>("TopBar", canvas);
            top.dailyButton = StateButton("TopDaily", top.transform);
            top.settingButton = StateButton("TopSetting", top.transform);
            top.cashButton = UIButton("TopCash", top.transform);
            top.OilButton = UIButton("TopOil", top.transform);
            top.boostButton = UIButton("TopBoost", top.transform);
            top.EMPButton = UIButton("TopEMP", top.transform);
            UIButton("TopBack", top.transform, top, "OnBack");
        });
        for (int i = 1; i <= 6; i++)
        {
            string name = "Bus" + i;
            Engine.RegisterPrefab("ShowBus/" + name, () =>
            {
                CarSelectButton car = Add<CarSelectButton>(name);
                car.carModel = Obj(name + "Model", car.transform);
                car.carModel.AddComponent<Renderer>();
                car.carlights = new[] { Add<LensFlare>(name + "Light", car.carModel.transform) };
                return car.gameObject;
            });
        }
        Engine.RegisterPrefab("LevelSelectPanel", () =>
        {
            LevelSelectPanelW panel = Add<LevelSelectPanelW>("LevelSelectPanel");
            panel.levelIcons = new LevelIcon[3];
            for (int n = 1; n <= 3; n++)
            {
                string name = "LevelIcon" + n;
                Button b = UIButton(name, panel.transform);
                LevelIcon icon = b.gameObject.AddComponent<LevelIcon>();
                b.onClick.AddPersistentListener(icon, "OnClick");
                icon.level = n;
                icon.levelText1 = Label(name + "Text1", b.transform);
                icon.levelText2 = Label(name + "Text2", b.transform);
                icon.levelText3 = Label(name + "Text3", b.transform);
                icon.lockimage = Add<Image>(name + "Lock", b.transform).gameObject;
                icon.Unlock = Add<Image>(name + "Open", b.transform).gameObject;
                icon.choosedObj = Add<Image>(name + "Chosen", b.transform).gameObject;
                icon.starImage = Obj(name + "Stars", b.transform);
                icon.starImages = new Image[3];
                for (int k = 0; k < 3; k++)
                {
                    icon.starImages[k] = Add<Image>(name + "Star" + (k + 1), icon.starImage.transform);
                }
                panel.levelIcons[n - 1] = icon;
            }
            Transform letter = NamedTween("OpenLetter", panel.transform, false).transform;
            panel.peopleName = Label("LetterName", letter);
            panel.peoplePhoto = Add<tk2dSprite>("LetterPhoto", letter);
            panel.moneyText = Label("LetterMoney", letter);
            UIButton("LetterStart", letter, panel, "OnStart");
            return panel.gameObject;
        });
        Engine.RegisterPrefab("InfoWindows", () =>
        {
            InfoWindowsCtrl w = Add<InfoWindowsCtrl>("InfoWindows");
            w.infoText = Label("InfoText", w.transform);
            w.yesButton = UIButton("InfoYes", w.transform);
            w.noButton = UIButton("InfoNo", w.transform);
            return w.gameObject;
        });
    }
}
