// J20-J23: the chase in the InGame scene (mission intro, police car, end of a mission, camera and map) and the rules they rest on.
using System.Linq;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Plays levels of the InGame scene by clicks, collisions and trigger events sent through Do, and
/// checks the cars, HUD, traffic, results and camera.
/// </summary>
public class InGameTests : GameTest
{
    /// <summary>Loads the InGame scene on that level, up to the first suspect's card.</summary>
    static GameRunCtrl Start(int level)
    {
        // nowlevel is set before Load so the scene is built for that level.
        Main.Sington().GetUserData().nowlevel = level;
        Load("InGame");
        Do("wait 0.2");
        return GameRunCtrl.GetSingle();
    }

    /// <summary>Starts the level (unless started), skips the intro and taps the item the level's tip points at.</summary>
    static GameRunCtrl Play(int level = 1, bool started = false)
    {
        // Passing started = true lets a caller that already used Start, and perhaps acted during
        // the intro, continue from there.
        if (!started)
        {
            Start(level);
        }
        Do("click SkipButton");
        Do("wait 2.1");
        // About two seconds after the skip, the tip panel pauses the game by setting timeScale to
        // 0. Tapping the pointed-at item sets it back to 1.
        Assert.True(Find("TipPanel").activeSelf);
        Assert.Equal(0, Time.timeScale);
        // The item is picked by level: level 1 taps "BoostButton(Clone)" and level 3 taps
        // "EMPButton(Clone)". Any level above 3 throws IndexOutOfRangeException.
        Do("click " + new[] { "Boost", "Oil", "EMP" }[level - 1] + "Button(Clone)");
        Assert.Equal(1, Time.timeScale);
        return GameRunCtrl.GetSingle();
    }

    static void Near(Vector3 expected, Vector3 actual)
    {
        // Accepts any gap shorter than 0.001 units and puts both vectors in the failure message.
        Assert.True((expected - actual).magnitude < 0.001f, expected + " != " + actual);
    }

    static Vector3 Pos(string name)
    {
        return Find(name).transform.position;
    }

    [Fact]
    public void J20_IntroPlacesCarsShowsEachCardThenPlaysWithTimerAndTraffic()
    {
        GameRunCtrl run = Start(2);
        TrafficTest traffic = TrafficTest.single;
        MissionData[] suspects = run.mission.missionList;
        Assert.Equal(12, traffic.makeList.Count);
        // Spawn markers are named by number. The police car is placed one unit above marker "10",
        // and the second suspect sits on marker "4".
        Near(new Vector3(100, 0, 150), Pos("7"));
        Near(Pos("10") + Vector3.up, run.policeCar.transform.position);
        Near(Pos("4"), suspects[1].car.transform.position);
        Assert.Equal(new[] { 80f, 60f }, suspects.Select(s => s.car.hp));
        Assert.Equal(new[] { 30f, 35f }, suspects.Select(s => s.car.GetComponent<SmartAICar2_3>().maxSpeed));
        // Each suspect's card shows for five seconds, with the camera on that suspect and the HUD
        // scaled to zero, before the next card or the chase begins.
        for (int i = 0; i < 2; i++)
        {
            Assert.Equal(suspects[i].RetrunInfo(), Text("CardText"));
            Assert.Equal("People/" + suspects[i].addcar.name, Find("CardPhoto").GetComponent<tk2dSprite>().CurrentSpriteName);
            Assert.Equal(suspects[i].car.transform, run.mainCamera.target);
            Assert.Equal(Vector3.zero, Find("InGamePanel").transform.localScale);
            Do("wait 5");
        }
        Assert.Equal(Vector3.one, Find("InGamePanel").transform.localScale);
        Assert.Equal(Vector3.zero, Find("Card").transform.localScale);
        Assert.Equal(run.policeCar.transform, run.mainCamera.target);
        // The timer starts at "0s" and shows "1s" just over a second later. By then traffic has
        // filled up to maxCars.
        Assert.Equal("0s", Text("Time"));
        Do("wait 1.05");
        Assert.Equal("1s", Text("Time"));
        Assert.Equal(traffic.maxCars, traffic.carList.Count);
        Do("wait 1");
        Do("click OilButton(Clone)");
        Assert.NotNull(Find("Oil"));

        GameObject parked = null;
        // Polls for up to 40 seconds (400 steps of 0.1 s) until a car is parked in nousecar.
        for (int i = 0; i < 400 && parked == null; i++)
        {
            Do("wait 0.1");
            parked = traffic.nousecar.FirstOrDefault();
        }
        Assert.False(parked.activeSelf);
        // Then waits up to 10 more seconds for that parked car to come back. It returns to carList
        // and the count stays at maxCars, so a car is reused rather than added.
        for (int i = 0; i < 100 && !parked.activeSelf; i++)
        {
            Do("wait 0.1");
        }
        Assert.True(parked.activeSelf);
        Assert.Contains(parked.GetComponent<NpcCarAI>(), traffic.carList);
        Assert.Equal(traffic.maxCars, traffic.carList.Count);
    }

    [Fact]
    public void TrafficStopsAtTheCapAndThenOnlyReusesParkedCars()
    {
        Start(1);
        TrafficTest traffic = TrafficTest.single;
        // chance = 1 makes each CreatCars call spawn a car when room is left. Six calls leave only
        // four cars, so calls beyond the cap create nothing.
        traffic.chance = 1;
        CarMakerPoint point = traffic.makeList[0];
        for (int i = 0; i < 6; i++)
        {
            traffic.CreatCars(point.forwd, point.transform.position, point.target);
        }
        Assert.Equal(4, traffic.carList.Count);
        NpcCarAI car = traffic.carList[0];
        // Parking one car and calling CreatCars again reactivates that same object, aims it at the
        // point's target and empties nousecar. The scene still holds four NpcCarAI objects, so no
        // new instance was made.
        traffic.SetNoActive(car.gameObject);
        traffic.CreatCars(point.forwd, point.transform.position, point.target);
        Assert.True(car.gameObject.activeSelf);
        Assert.Equal(point.target.transform, car.nowTarget);
        Assert.Empty(traffic.nousecar);
        Assert.Equal(4, Engine.Objects().Count(go => go.GetComponent<NpcCarAI>()));
    }

    [Fact]
    public void J21_PoliceCarTakesCarDataHitsUsesItemsAndSiren()
    {
        // Choosing Car2 before Play makes the police car take that car's stats: 110 HP, 22
        // defence, top speed 27.
        Main.Sington().GetUserData().nowcar = "Car2";
        PoliceCar police = Play().policeCar;
        Assert.Equal(new[] { 110f, 22f, 27f }, new[] { police.MaxHP, police.DEF, police.car.maxSpeed });
        Do("collide PoliceCar Thief(Clone) 20");
        // A hit at speed 20 leaves 96 of 110 HP, so the bar reads about 0.873.
        Assert.Equal(96f / 110, Find("HpBar").GetComponent<Image>().fillAmount, 3);

        ItemButtonInGame boost = Find("BoostButton").GetComponent<ItemButtonInGame>();
        // Boost drives the car at speed 40 and greys out its button, and a second click while it
        // is disabled changes nothing. Speed is back to maxSpeed after 1.1 s, and the button is
        // usable again with an empty mask after about four more seconds.
        Do("click BoostButton");
        Assert.Equal(40, police.GetComponent<Rigidbody>().velocity.magnitude, 3);
        Assert.False(boost.button.enabled);
        Assert.Equal(boost.disableColor, Find("BoostButton").GetComponent<Image>().color);
        Do("click BoostButton");
        Assert.Equal(40, police.GetComponent<Rigidbody>().velocity.magnitude, 3);
        Do("wait 1.1");
        Assert.Equal(police.maxSpeed, police.GetComponent<Rigidbody>().velocity.magnitude, 3);
        Do("wait 4");
        Assert.True(boost.button.enabled);
        Assert.Equal(0, boost.mask.fillAmount);

        Do("click OilButton");
        Assert.Equal(0.1f, Pos("Oil").y, 3);
        Assert.True(police.light.activeSelf);
        Do("click PoliceLightButton");
        Assert.False(police.light.activeSelf);
        // IsLightOn is read with a default of 1, so the 0 proves the light toggle wrote the pref.
        Assert.Equal(0, PlayerPrefs.GetInt("IsLightOn", 1));
        Do("collide PoliceCar Hydrant 20");
        Assert.False(Find("Hydrant").GetComponent<Rigidbody>().isKinematic);
        Assert.True(Find("Water").GetComponent<ParticleSystem>().isPlaying);
    }

    [Fact]
    public void DamageDependsOnLayerSideAndSpeedWithAnInvincibleTimeAndNoneBeforePlay()
    {
        PoliceCar police = Start(1).policeCar;
        // Hits before Play, while the intro is still running, do no damage.
        Do("collide PoliceCar Thief(Clone) 30");
        Assert.Equal(100, police.HP);
        Do("wait 1.1");
        Play(1, true);
        Transform thief = Find("Thief(Clone)").transform;
        // Places the thief in front for the first two hits and behind for the third. At speed 10 a
        // front hit costs 3 HP, a repeated hit at once costs nothing, and a rear hit after 1.1 s
        // costs 7 (97 down to 90).
        thief.position = police.transform.position + police.transform.forward * 3;
        Do("collide PoliceCar Thief(Clone) 10");
        Assert.Equal(97, police.HP, 3);
        Do("collide PoliceCar Thief(Clone) 10");
        Assert.Equal(97, police.HP, 3);
        Do("wait 1.1");
        thief.position = police.transform.position - police.transform.forward * 3;
        Do("collide PoliceCar Thief(Clone) 10");
        Assert.Equal(90, police.HP, 3);
        Do("wait 1.1");
        // After the invincible time, a speed-4 thief hit and a speed-10 hydrant hit together cost
        // only 1 HP.
        Do("collide PoliceCar Thief(Clone) 4");
        Do("collide PoliceCar Hydrant 10");
        Assert.Equal(89, police.HP, 3);
    }

    [Fact]
    public void EmpLocksTheFirstCriminalInsideAndStopsItOrFailsIfItLeft()
    {
        GameRunCtrl run = Play(3);
        // Guard1 enters and stays inside the EMP, while Boss enters and leaves. After five seconds
        // only Guard1 is stopped, the hit sound is logged, and the camera shows Guard1 for about
        // two seconds before returning to the police car.
        Do("enter EMP(Clone) Guard1(Clone)");
        Do("enter EMP(Clone) Boss(Clone)");
        Do("exit EMP(Clone) Boss(Clone)");
        Do("wait 5");
        Assert.True(Find("Guard1(Clone)").GetComponent<CriminalCar>().isStop);
        Assert.False(Find("Boss(Clone)").GetComponent<CriminalCar>().isStop);
        Assert.True(Logged("[sound] EmpHit"));
        Assert.Equal(Find("Guard1(Clone)").transform, run.mainCamera.target);
        Do("wait 2.1");
        Assert.Equal(run.policeCar.transform, run.mainCamera.target);

        Do("click EMPButton");
        // With only a criminal that left the field, the EMP logs its fail sound, stops nobody and
        // is removed from the scene.
        Do("enter EMP(Clone) Boss(Clone)");
        Do("exit EMP(Clone) Boss(Clone)");
        Do("wait 5.1");
        Assert.True(Logged("[sound] EmpFail"));
        Assert.False(Find("Boss(Clone)").GetComponent<CriminalCar>().isStop);
        Assert.Empty(Object.FindObjectsOfType<EMP>());
    }

    [Fact]
    public void J22_StoppingEveryCriminalWinsRevealsResultsSavesProgressPaysNewStarsAndGoesBack()
    {
        PoliceCar police = Play().policeCar;
        int money = Money;
        // The 1.1 s wait between the two hits moves past the invincible time, so the second hit
        // counts and stops the last criminal.
        Do("collide PoliceCar Thief(Clone) 30");
        Do("wait 1.1");
        Do("collide PoliceCar Thief(Clone) 40");
        Assert.True(Find("WinPanel").activeSelf);
        // The first win pays the 1000 reward plus a 300 bonus for three new stars, and stores the
        // three star flags and the Level2 unlock both as prefs and in the level data.
        Assert.Equal(money + 1000 + 300, Money);
        Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { "Level1Star1", "Level1Star2", "Level1Star3", "Level2" }.Select(k => PlayerPrefs.GetInt(k, 0)));
        GDELevelDataData level = Main.Sington().GetNowLevelData(1);
        Assert.Equal(new object[] { 3, true, true, true, true }, new object[] { level.nowStars, level.star1, level.star2, level.star3, Main.Sington().GetNowLevelData(2).isunlcok });
        Assert.Equal(new[] { "3", "100", "300" }, new[] { "StarCount", "StarRatio", "StarBonusTotal" }.Select(n => Find(n).GetComponent<EasyFontTextMesh>().Text));
        Do("wait 1.1");
        // The result lines are typed out over time: Info1 is complete after 1.1 s, while Info2 is
        // still empty and only finishes three seconds later.
        Assert.Equal("ACCIDENT:            2/20", Find("Info1").GetComponent<EasyFontTextMesh>().Text);
        Assert.Equal("", Find("Info2").GetComponent<EasyFontTextMesh>().Text);
        Do("wait 3");
        Assert.Equal("DAMAGE:               0.49/0.70", Find("Info2").GetComponent<EasyFontTextMesh>().Text);
        Assert.Equal(Color.white, Find("Star3").GetComponent<tk2dSprite>().color);
        Near(Vector3.one, Find("Hit").transform.localScale);
        Near(Vector3.one, Find("StarBonus").transform.localScale);
        // Once the mission is won, dropping HP to 0 no longer brings up the game-over panel.
        police.HP = 0;
        Do("wait 1");
        Assert.False(Find("GameOverPanel").activeSelf);
        Do("click WinBackButton");
        Do("wait 1");
        // Back goes through LeaveGameLoading and reaches the Garage about a second later.
        Assert.Equal("LeaveGameLoading", Application.loadedLevelName);
        Do("wait 1.1");
        Assert.Equal("Garage", Application.loadedLevelName);

        GameRunCtrl run = Play();
        // Tightened best records on the replay leave only the second star lit for this run. The
        // saved count stays 3 and no star bonus is paid, so money rises by exactly 1000.
        run.mission.bestAccidant = 1;
        run.mission.bestHp = 0.5f;
        run.mission.bestTime = 2;
        money = Money;
        Do("collide PoliceCar Thief(Clone) 30");
        Do("wait 1.1");
        Do("collide PoliceCar Thief(Clone) 40");
        Do("wait 5");
        Assert.Equal(money + 1000, Money);
        Assert.Equal(3, level.nowStars);
        Assert.Equal(new[] { false, true, false }, new[] { 1, 2, 3 }.Select(k => Find("Star" + k).GetComponent<tk2dSprite>().color == Color.white));
        Assert.Equal(Vector3.zero, Find("StarBonus").transform.localScale);
    }

    [Fact]
    public void CrashBeforeWinningTypesTheLoseNoticeAndBlocksTheWin()
    {
        GameRunCtrl run = Play();
        // A 1000-speed hydrant hit destroys the police car within 0.1 s.
        Do("collide PoliceCar Hydrant 1000");
        Do("wait 0.1");
        Assert.True(Find("GameOverPanel").activeSelf);
        Do("wait 2");
        string typed = Text("LoseText");
        // After two seconds the lose notice is only partly typed: a proper prefix of more than one
        // and fewer than 24 characters.
        Assert.True(typed.Length > 1 && typed.Length < 24 && "Your police car crashed!".StartsWith(typed));
        Do("wait 1.5");
        Assert.Equal("Your police car crashed!", typed = Text("LoseText"));
        Near(Vector3.one, Find("LoseInfo").transform.localScale);
        // After the crash a hit on the thief cannot win the mission, and the win panel stays
        // hidden.
        Do("collide PoliceCar Thief(Clone) 100");
        Assert.False(run.iswin);
        Assert.False(Find("WinPanel").activeSelf);
        Do("click LoseBackButton");
        Do("wait 2.1");
        Assert.Equal("Garage", Application.loadedLevelName);
    }

    [Fact]
    public void J23_CameraFollowsSwitchesWithFadeShakesWhenAllowedAndMapCentresThePoliceCar()
    {
        GameRunCtrl run = Play();
        SmoothFollow follow = run.mainCamera;
        Do("wait 3");
        Near(run.policeCar.transform.position, follow.transform.position);
        // The starting "High" view puts the anchor at (0, 12, -20), and a shake request under it
        // logs nothing.
        Near(new Vector3(0, 12, -20), Find("AnchorPoint").transform.localPosition);
        follow.ShakeCamera(0.5f);
        Assert.False(Logged("Shake"));

        // The view name stays "High" until the fade covers the switch. "Normal" then uses anchor
        // (0, 4, -10), allows the shake, and after 0.6 s the camera's local offset is back at
        // zero.
        follow.ChangeCameraByNameWithFade("Normal");
        Assert.Equal("High", follow.nowFollowData.name);
        Do("wait 1.2");
        Assert.Equal("Normal", follow.nowFollowData.name);
        Near(new Vector3(0, 4, -10), Find("AnchorPoint").transform.localPosition);
        follow.ShakeCamera(0.5f);
        Assert.True(Logged("Shake"));
        Do("wait 0.6");
        Near(Vector3.zero, Find("MainCamera").transform.localPosition);

        Transform thief = Find("Thief(Clone)").transform;
        // Follows the thief for the given two seconds, then falls back to the police car.
        run.ChangeCameraToOtherForSeconds(thief, 2);
        Do("wait 1");
        Near(thief.position, follow.transform.position);
        Do("wait 1.1");
        Assert.Equal(run.policeCar.transform, follow.target);

        Find("CameraOverride").GetComponent<OverrideLanvozaCamera>().OverrideTargetData(follow);
        // The override rewrites the "High" follow data, so its distance reads 25 afterwards.
        Assert.Equal(25, follow.ReturnCamera("High").distance);

        // The map keeps the player marker within 0.2 units of the map parent's origin, and the
        // helicopter camera faces the police car.
        Assert.True(Find("MapParent").transform.InverseTransformPoint(Pos("PlayerMarker")).magnitude < 0.2f);
        Assert.Equal("mapplayerpoint", Find("MapPoint(Clone)").GetComponent<tk2dSprite>().CurrentSpriteName);
        Assert.Equal(Find("Map").transform, Find("MapPoint(Clone)").transform.parent);
        Near((run.policeCar.transform.position - Pos("HeliCamera")).normalized, Find("HeliCamera").transform.forward);
    }
}
