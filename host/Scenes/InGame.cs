// The host's InGame scene (the chase: traffic on two roads, police car, UI, camera rig) and the prefabs it loads: Level1..3 and the in-game parts.
using System.Collections.Generic;
using eeGames.Widget;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void RegisterInGame()
    {
        Engine.RegisterPrefab("InGame/MakeCarPoint", () => Obj("MakeCarPoint").AddComponent<CarMakerPoint>().gameObject);
        Engine.RegisterPrefab("InGame/NpcCar1", () => NpcCar("NpcCar1", 20));
        Engine.RegisterPrefab("InGame/NpcCar2", () => NpcCar("NpcCar2", 15));
        Engine.RegisterPrefab("InGame/MapPoint", () => Obj("MapPoint").AddComponent<tk2dSprite>().gameObject);
        Engine.RegisterPrefab("InGame/Oil", () => Obj("Oil"));
        Engine.RegisterPrefab("InGame/HitEffect", () => Obj("HitEffect").AddComponent<ParticleSystem>().gameObject);
        Engine.RegisterPrefab("InGame/EMP", () =>
        {
            EMP emp = Add<EMP>("EMP");
            emp.gameObject.AddComponent<Collider>().isTrigger = true;
            emp.uitarget = Add<Renderer>("LockRing", emp.transform).transform;
            emp.uitarget.localScale = Vector3.one * 2;
            emp.uitarget2 = Add<Renderer>("LockCross", emp.transform).transform;
            emp.uitarget2.localEulerAngles = new Vector3(0, 0, 90);
            return emp.gameObject;
        });
        Engine.RegisterPrefab("Level1", () => Level(1, "BoostButton", Suspect("Thief", "Jack Rowe", "Car theft", 2, 60, 30)));
        Engine.RegisterPrefab("Level2", () => Level(2, "OilButton", Suspect("Robber", "Ann Kell", "Bank robbery", 2, 80, 100),
            Suspect("Driver", "Sam Kell", "Getaway driver", 4, 60, 35)));
        Engine.RegisterPrefab("Level3", () => Level(3, "EMPButton", Suspect("Boss", "Max Dorn", "Smuggling", 1, 120, 40),
            Suspect("Guard1", "Tom Hale", "Armed escort", 3, 80, 100), Suspect("Guard2", "Lee Hale", "Armed escort", 7, 80, 100)));
        Engine.RegisterScene("InGame", () =>
        {
            Obj("MapCenter").transform.position = new Vector3(50, 0, 90);
            TrafficTest traffic = Add<TrafficTest>("TrafficTest");
            traffic.makeCarPoint = InGamePrefab("InGame/MakeCarPoint");
            traffic.roads = new[] { Road("Road1", Vector3.zero, new Vector3(0, 0, 60)), Road("Road2", new Vector3(100, 0, 180), new Vector3(0, 0, -60)) };
            traffic.car = new[] { InGamePrefab("InGame/NpcCar1"), InGamePrefab("InGame/NpcCar2") };
            traffic.carList = new List<NpcCarAI>();
            traffic.nousecar = new List<GameObject>();
            traffic.makeList = new List<CarMakerPoint>();

            GameObject car = Obj("PoliceCar");
            car.AddComponent<Rigidbody>();
            PoliceCar police = car.AddComponent<PoliceCar>();
            police.car = car.AddComponent<CarControllerV1_9>();
            police.effect = car.AddComponent<ChangeColor>();
            police.effect.carRender = Add<Renderer>("Body", car.transform);
            police.boostEffect = Add<ParticleSystem>("BoostEffect", car.transform);
            police.boostEffect.emissionRate = 0;
            police.smoke = Add<ParticleSystem>("Smoke", car.transform);
            police.light = Obj("Siren", car.transform);
            police.light.SetActive(false);
            police.hitCarEffect = InGamePrefab("InGame/HitEffect");
            police.oil = InGamePrefab("InGame/Oil");
            police.EMP = InGamePrefab("InGame/EMP");

            SmoothFollow follow = Add<SmoothFollow>("CameraRig");
            follow.updateType = SmoothFollowUpdateType.LateUpdate;
            follow.cameraList = new List<SmoothFollowData> { Preset("Normal", 10, 4, 15, true), Preset("High", 20, 12, 40, false) };
            follow.nowFollowData = follow.cameraList[0].Copy();
            Add<Camera>("MainCamera", Obj("AnchorPoint", follow.transform).transform).tag = "MainCamera";
            Add<HeliCamera>("HeliCamera").target = car.transform;
            OverrideLanvozaCamera over = Add<OverrideLanvozaCamera>("CameraOverride");
            over.cameraName = "High";
            over.cameraData = Preset("High", 25, 15, 45, true);

            InGameUI ui = Add<InGameUI>("InGameUI");
            ui.uicamera = Add<Camera>("UICamera", ui.transform);
            ui.InGamePanel = Obj("InGamePanel", ui.transform);
            Transform p = ui.InGamePanel.transform;
            ui.gameTime = Label("Time", p, "0s");
            police.hpbar = Add<CarHpCtrl>("HpBar", p);
            police.hpbar.hpImage = police.hpbar.gameObject.AddComponent<Image>();
            ItemSlot("BoostButton", p, police, "Boost");
            ItemSlot("OilButton", p, police, "PutOil");
            ItemSlot("EMPButton", p, police, "PutEMP");
            PoliceLightButton siren = Add<PoliceLightButton>("PoliceLightButton", p);
            siren.toggle = siren.gameObject.AddComponent<Toggle>();
            siren.lightImage = Add<Image>("LightImage", siren.transform);
            siren.lightSprites = new[] { new Sprite(), new Sprite() };
            MiniMap map = ui.minimap = Add<MiniMap>("MiniMap", p);
            map.policeCar = car.transform;
            map.mapParent = Obj("MapParent", map.transform).transform;
            map.map = Obj("Map", map.mapParent).transform;
            map.player = Obj("PlayerMarker", map.map).transform;
            map.othersptite = InGamePrefab("InGame/MapPoint");
            map.mapscale = 2;
            map.mapRange = 40;
            ui.pausePanel = Obj("PausePanel", ui.transform);
            ui.gameOverPanel = Obj("GameOverPanel", ui.transform);
            ui.loseinfo = Add<LoseInfo>("LoseInfo", ui.gameOverPanel.transform);
            ui.loseinfo.txt = Label("LoseText", ui.loseinfo.transform);
            ui.gameOverPanel.SetActive(false);
            WinMenu win = ui.winmenu = Add<WinMenu>("WinPanel", ui.transform);
            ui.winPanel = win.gameObject;
            win.levelinfotxt = new EasyFontTextMesh[3];
            win.stars = new tk2dSprite[3];
            for (int i = 0; i < 3; i++)
            {
                win.levelinfotxt[i] = Add<EasyFontTextMesh>("Info" + i, win.transform);
                win.stars[i] = Add<tk2dSprite>("Star" + (i + 1), win.transform);
                win.stars[i].color = new Color(0.3f, 0.3f, 0.3f);
            }
            win.rewardtxt = Add<EasyFontTextMesh>("RewardText", Obj("RewardPanel", win.transform).transform);
            win.hit = Obj("Hit", win.transform).transform;
            win.starBonusParent = Obj("StarBonus", win.transform).transform;
            win.starBonusParent.localScale = Vector3.zero;
            win.starGradeCounttxt = Add<EasyFontTextMesh>("StarCount", win.starBonusParent);
            win.starGradeRatiotxt = Add<EasyFontTextMesh>("StarRatio", win.starBonusParent);
            win.starGradeTotalBonustxt = Add<EasyFontTextMesh>("StarBonusTotal", win.starBonusParent);
            win.gameObject.SetActive(false);
            ui.card = Add<Card>("Card", ui.transform);
            ui.card.text = Label("CardText", ui.card.transform);
            ui.card.photo = Add<tk2dSprite>("CardPhoto", ui.card.transform);
            ui.card.transform.localScale = Vector3.zero;
            ui.skipButton = UIButton("SkipButton", ui.card.transform);
            TipNode tipNode = Add<TipNode>("TipNode", ui.transform);
            tipNode.tip = Obj("Tip", tipNode.transform);

            GameRunCtrl run = Add<GameRunCtrl>("GameRun");
            run.mainCamera = follow;
            run.ui = ui;
            run.policeCar = police;
            UIButton("WinBackButton", win.transform, run, "BackToGarage");
            UIButton("LoseBackButton", ui.gameOverPanel.transform, run, "BackToGarage");

            Transform props = Obj("Props").transform;
            Rigidbody hydrant = Add<Rigidbody>("Hydrant", props);
            hydrant.isKinematic = true;
            hydrant.gameObject.AddComponent<HydrantCtrl>().par = Add<ParticleSystem>("Water", hydrant.transform);
            Rigidbody cone = Add<Rigidbody>("Cone", props);
            cone.isKinematic = true;
            cone.gameObject.AddComponent<ItemBody>();
        });
    }

    static GameObject InGamePrefab(string path)
    {
        return (GameObject)Resources.Load(path);
    }

    static GameObject NpcCar(string name, float speed)
    {
        GameObject go = Obj(name);
        go.layer = LayerMask.NameToLayer("NPC");
        go.AddComponent<Rigidbody>();
        go.AddComponent<NpcCarAI>().speed = speed;
        return go;
    }

    /// <summary>A mission: its suspects, its reward (as in its level record), and the tip that points at the level's item button once the intro ends.</summary>
    static GameObject Level(int n, string tipButton, params MissionData[] suspects)
    {
        MissionCtrl m = Add<MissionCtrl>("Level" + n);
        m.missionList = suspects;
        m.money = 500 * (n + 1);
        m.maxCar = 4;
        m.chance = 0.3f;
        ButtonTip tip = Add<ButtonTip>("ButtonTip", m.transform);
        tip.tip = Obj("TipPanel", tip.transform);
        tip.buttonParent = tip.tip.transform;
        tip.buttonName = tipButton;
        tip.autoShow = false;
        tip.delayTime = 2;
        return m.gameObject;
    }

    /// <summary>A suspect of a mission, with its criminal car prefab (layer "Criminal").</summary>
    static MissionData Suspect(string prefab, string name, string crime, int point, float hp, float maxSpeed)
    {
        GameObject go = Obj(prefab);
        go.layer = LayerMask.NameToLayer("Criminal");
        go.AddComponent<Rigidbody>();
        go.AddComponent<SmartAICar2_3>().maxSpeed = 30;
        go.AddComponent<CriminalCar>();
        return new MissionData { positionID = point, addcar = go, hp = hp, MaxSpeed = maxSpeed, photoname = "People/" + prefab, name = name, crime = crime };
    }

    /// <summary>A road: a spline of four control points, each step apart.</summary>
    static CurvySpline Road(string name, Vector3 start, Vector3 step)
    {
        CurvySpline road = Add<CurvySpline>(name);
        for (int i = 0; i < 4; i++)
        {
            Add<CurvySplineSegment>(name + "P" + i, road.transform).transform.position = start + step * i;
        }
        return road;
    }

    static SmoothFollowData Preset(string name, float distance, float height, float pitch, bool shake)
    {
        return new SmoothFollowData { name = name, distance = distance, positionOffset = new Vector3(0, height, 0), angleOffset = new Vector3(pitch, 0, 0),
            rotationVec3Damping = new Vector3(0, 3, 0), useShake = shake };
    }

    /// <summary>An item button: its inspector onClick calls the police car's item method and its own UseItem (cooldown).</summary>
    static void ItemSlot(string name, Transform parent, PoliceCar police, string use)
    {
        Button b = UIButton(name, parent, police, use);
        ItemButtonInGame item = b.gameObject.AddComponent<ItemButtonInGame>();
        b.onClick.AddPersistentListener(item, "UseItem");
        item.button = b;
        item.disableColor = new Color(0.5f, 0.5f, 0.5f);
        item.mask = Add<Image>(name + "Mask", b.transform);
        item.buyButton = UIButton(name + "Buy", b.transform);
        item.priceText = Label(name + "Price", b.transform);
        item.flyText = Label(name + "Fly", b.transform);
        item.buyeffects = Add<UITween>(name + "BuyEffect", b.transform);
    }
}
