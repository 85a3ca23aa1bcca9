// J24-J27: rate-me and the game name, links, the old CarSelect and LevelSelect scenes, the small parts.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using eeGames.Widget;
using WelbeVel.Rateme;
using Xunit;

public class OldScenesTests : GameTest
{
    [Fact]
    public void RatemeIsOfferedAfterThreeWonMissionsAndItsCountLimitStopsIt()
    {
        Load("Cover");
        Assert.Equal("Do you like Police Chase?", Text("GameNameText"));
        // Wins levels 1 to 3 in turn; because the check sits at the top of each pass, the prompt
        // must still be absent after the first and second win.
        for (int level = 1; level <= 3; level++)
        {
            Assert.False(Logged("[rateme] show"));
            // Set before InGame loads, so the passes play levels 1, 2 and 3, which is the list
            // later stored under "nowLevel".
            Main.Sington().GetUserData().nowlevel = level;
            Load("InGame");
            // The short wait lets the scene build its mission list before the loop reads it.
            Do("wait 0.2");
            // Disabling every suspect car with EMP is what wins the mission here.
            foreach (MissionData suspect in GameRunCtrl.GetSingle().mission.missionList)
            {
                suspect.car.EMP();
            }
        }
        // After the third win the prompt shows, "nowShowRateme" is 1, and "nowLevel" holds the won
        // levels joined by commas.
        Assert.True(Logged("[rateme] show"));
        Assert.Equal(1, PlayerPrefs.GetInt("nowShowRateme"));
        Assert.Equal("Level1,Level2,Level3", PlayerPrefs.GetString("nowLevel"));
        // Closes the prompt so the next scene load starts without it.
        RatemeHandler.Instance.Close();
        Load("Cover");
        // Clearing the log means the later Logged checks see only lines written from here on.
        Debug.history.Clear();
        RatemeLevelHandler h = RatemeLevelHandler.Instance;
        int calls = 0;
        // Before the prompt is due, the callback runs at once: L4, L4 and L5 give 3 calls and no
        // prompt, even though that makes three completions.
        h.CompleteLevel("L4", () => calls++);
        h.CompleteLevel("L4", () => calls++);
        h.CompleteLevel("L5", () => calls++);
        Assert.Equal(3, calls);
        Assert.False(Logged("[rateme] show"));
        // L6 brings the prompt and holds back its callback, so calls stays 3 until Close runs it
        // and calls becomes 4.
        h.CompleteLevel("L6", () => calls++);
        Assert.True(Logged("[rateme] show"));
        Assert.Equal(3, calls);
        RatemeHandler.Instance.Close();
        Assert.Equal(4, calls);
        Debug.history.Clear();
        // After one prompt, L7 to L9 each call back at once, taking calls from 4 to 7, and no
        // further prompt shows.
        for (int i = 7; i <= 9; i++)
        {
            h.CompleteLevel("L" + i, () => calls++);
        }
        Assert.False(Logged("[rateme] show"));
        Assert.Equal(7, calls);
    }

    [Fact]
    public void LinksOpenTheirPagesAndRemoveAdsGoesToTheShopWhileTheAdIsOpen()
    {
        Load("Cover");
        // Each link button logs the address it opens, and More Games also logs an analytics line
        // naming the Cover scene.
        Do("click FacebookButton");
        Do("click TwitterButton");
        Do("click MoreGamesButton");
        Assert.True(Logged("[url] https://www.facebook.com/SampleStudio"));
        Assert.True(Logged("[url] https://twitter.com/samplestudio"));
        Assert.True(Logged("[url] market://search?q=pub:SampleStudio"));
        Assert.True(Logged("[analytics] Moregames / Cover /  / 0"));
        // While the interstitial is open, Remove Ads leads to the Shop scene; the 0.6 s wait
        // covers the scene change.
        Do("click RemoveAdsButton");
        Do("wait 0.6");
        Assert.Equal("Shop", Application.loadedLevelName);

        // Once the interstitial is closed for good, the button turns grey (0.5 on each colour
        // channel). A click then stays on Cover but still logs the RemoveAds event.
        ZallalinSDK.Instance().CloseAdMobeInterstitialAllTheTime();
        Load("Cover");
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1), Find("RemoveAdsButton").GetComponent<tk2dSprite>().color);
        Do("click RemoveAdsButton");
        Do("wait 0.6");
        Assert.Equal("Cover", Application.loadedLevelName);
        Assert.True(Logged("[analytics] RemoveAds / Cover /  / 0"));
    }

    [Fact]
    public void CarRowScrollsEightUnitsACarStopsAtTheEndsAndNextStoresTheCar()
    {
        Load("CarSelect");
        Transform cars = Find("cars").transform;
        // At the first car, Left does nothing, so x stays 0; each Right moves the row 8 units to
        // the left.
        Do("click LeftButton");
        Do("wait 0.6");
        Assert.Equal(0, cars.localPosition.x);
        Do("click RightButton");
        Do("wait 0.6");
        Assert.Equal(-8, cars.localPosition.x);
        // Two more clicks from -8 leave the row at -16 rather than -32. It stops at the third car,
        // which Next stores as "Car3" before LevelSelect loads.
        Do("click RightButton");
        Do("click RightButton");
        Do("wait 0.6");
        Assert.Equal(-16, cars.localPosition.x);
        Do("click NextButton");
        Do("wait 1.1");
        Assert.Equal("Car3", Main.Sington().nowCar);
        Assert.Equal("LevelSelect", Application.loadedLevelName);
    }

    [Fact]
    public void APaidPurchaseUnlocksTheShownCarAndBackAndShopChangeScene()
    {
        Load("CarSelect");
        // One Right click shows Car2, whose model is drawn black while it is locked.
        Do("click RightButton");
        Material car2 = Find("Car2Model").GetComponent<Renderer>().material;
        Assert.Equal(new Color(0, 0, 0, 1), car2.GetColor("_Color"));
        // BuySucceeded is called directly rather than through billing. It colours only the shown
        // car white, leaves Car1 black, plays CarMoto, and 0.5 s later the car's light is at
        // brightness 0.8.
        Find("CarSelect").GetComponent<CarSelect>().BuySucceeded();
        Assert.Equal(new Color(1, 1, 1, 1), car2.GetColor("_Color"));
        Assert.Equal(new Color(0, 0, 0, 1), Find("Car1Model").GetComponent<Renderer>().material.GetColor("_Color"));
        Assert.True(Logged("[sound] CarMoto"));
        Do("wait 0.5");
        Assert.Equal(0.8f, Find("Car2Light").GetComponent<LensFlare>().brightness);

        // Shop and Back each change scene after a 1.1 s transition; Back from CarSelect goes to
        // Cover.
        Do("click ShopButton");
        Do("wait 1.1");
        Assert.Equal("Shop", Application.loadedLevelName);
        Do("wait 1");
        Load("CarSelect");
        Do("click BackButton");
        Do("wait 1.1");
        Assert.Equal("Cover", Application.loadedLevelName);
    }

    [Fact]
    public void LevelButtonsShowStarsAndLocksAndOpenTheTargetOrTheLockedDialog()
    {
        // Earns star 1 of level 1 and unlocks level 2; level 3 gets no key, so it stays locked.
        PlayerPrefs.SetInt("Level1Star1", 1);
        PlayerPrefs.SetInt("Level2", 1);
        Load("LevelSelect");
        // Level 1 shows a two-digit number, a white earned star and a grey unearned one, and the
        // target paper starts hidden at scale zero.
        Assert.Equal("01", Find("Level1ButtonText").GetComponent<tk2dTextMesh>().text);
        Assert.Equal(Color.white, Find("Level1ButtonStar1").GetComponent<tk2dSprite>().color);
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1), Find("Level1ButtonStar2").GetComponent<tk2dSprite>().color);
        Assert.Equal(Vector3.zero, Find("Level2ButtonLock").transform.localScale);
        Assert.Equal(Vector3.one, Find("Level3ButtonLock").transform.localScale);
        Assert.Equal(Vector3.zero, Find("TargetPaper").transform.localScale);

        // The expected photo and reward are read from the Level2 prefab in Resources rather than
        // written into the test.
        MissionCtrl mission = ((GameObject)Resources.Load("Level2")).GetComponent<MissionCtrl>();
        Do("click Level2Button");
        Do("wait 0.6");
        Assert.Equal(Vector3.one, Find("TargetPaper").transform.localScale);
        Assert.Equal(mission.missionList[0].photoname, Find("TargetPhoto").GetComponent<tk2dSprite>().CurrentSpriteName);
        Assert.Equal("" + mission.money, Find("TargetMoney").GetComponent<tk2dTextMesh>().text);
        Assert.Equal(Vector3.one, Find("Level2ButtonOpen").transform.localScale);
        Assert.Equal(Vector3.zero, Find("Level2ButtonNoOpen").transform.localScale);

        // A locked level opens a dialog whose text starts with "LOCKED!" and keeps level 2
        // selected; OK then removes the dialog.
        Do("click Level3Button");
        Do("wait 0.3");
        Assert.StartsWith("LOCKED!", Text("InfoText"));
        Assert.Equal(Vector3.one, Find("Level2ButtonOpen").transform.localScale);
        Do("click OkButton");
        Assert.False(GameObject.Find("InfoText"));
        Do("click BackButton");
        Do("wait 1.1");
        Assert.Equal("CarSelect", Application.loadedLevelName);
    }

    [Fact]
    public void SmallPartsDoWhatTheirFilesSay()
    {
        Transform parent = null, button = null, wheel = null;
        Transform[] bounce = null;
        UnlockAnimate unlock = null;
        Text text = null;
        AudioSource typing = null;
        PrintTextLetterByLetter printer = null;
        Engine.Assemble(() =>
        {
            parent = new GameObject("parent").transform;
            button = new GameObject("button").transform;
            button.SetParent(parent);
            button.gameObject.AddComponent<ButtonKeepRotation>();
            WheelRotationControl w = new GameObject("wheel").AddComponent<WheelRotationControl>();
            w.rotationDirection = new Vector3(2, 0, 0);
            w.wheelCollider = w.gameObject.AddComponent<WheelCollider>();
            w.wheelCollider.rpm = 60;
            w.speedScale = 0.1f;
            wheel = w.transform;
            unlock = new GameObject("unlock").AddComponent<UnlockAnimate>();
            bounce = new[] { new GameObject("a").transform, new GameObject("b").transform, new GameObject("c").transform };
            bounce[0].localScale = Vector3.one * 2;
            unlock.list = bounce;
            printer = new GameObject("printer").AddComponent<PrintTextLetterByLetter>();
            typing = printer.audio = printer.gameObject.AddComponent<AudioSource>();
            text = printer.gameObject.AddComponent<Text>();
        });
        // ButtonKeepRotation must undo the parent's 30 degree turn within one step, leaving the
        // button at zero world rotation. In the same step the wheel, driven by a 60 rpm collider
        // with speedScale 0.1, reaches 0.1 degrees on x, checked to three decimals.
        parent.Rotate(0, 0, 30);
        Engine.Step();
        Assert.Equal(Vector3.zero, button.eulerAngles);
        Assert.Equal(0.1f, wheel.localEulerAngles.x, 3);

        // shake halves the last element's scale at once. After one step the first, which started
        // at 2, still reads 2 while the second is below 1; after 0.7 s the second is back at 1.
        unlock.shake();
        Assert.Equal(Vector3.one * 0.5f, bounce[2].localScale);
        Engine.Step();
        Assert.Equal(Vector3.one * 2, bounce[0].localScale);
        Assert.True(bounce[1].localScale.x < 1);
        Engine.Run(0.7f);
        Assert.Equal(Vector3.one * 2, bounce[0].localScale);
        Assert.Equal(Vector3.one, bounce[1].localScale);

        List<string> seen = new List<string>();
        bool done = false;
        // Prints one letter per 0.1 s while a looping typing sound plays. Samples taken 0.11 s
        // apart read "a", "ab|" and "abc", with the bar only in the middle sample; at the end the
        // callback runs and the sound stops.
        printer.PrintText(text, "abc", 0.1f, () => done = true);
        Assert.True(typing.isPlaying && typing.loop);
        for (int i = 0; i < 3; i++)
        {
            seen.Add(text.text);
            Engine.Run(0.11f);
        }
        Assert.Equal(new[] { "a", "ab|", "abc" }, seen);
        Assert.True(done && !typing.isPlaying);

        // PlaySound plays the group named in audioGroupName, which appears as a "[sound] Click"
        // log line.
        MasterAudioPlaySound sound = new GameObject("snd").AddComponent<MasterAudioPlaySound>();
        sound.audioGroupName = "Click";
        sound.PlaySound();
        Assert.True(Logged("[sound] Click"));

        // Destroying a pushed widget's object outside the manager must still empty the stack after
        // one step.
        WidgetManager.Instance.Push(WidgetName.SettingPanel);
        Object.Destroy(WidgetManager.Instance.GetWidget(WidgetName.SettingPanel).gameObject);
        Engine.Step();
        Assert.Equal(0, WidgetManager.Instance.nowStackSize);

        // ClearAllPlayerPref deletes saved keys, and the check after Restart shows the key stays
        // gone.
        PlayerPrefs.SetInt("Ctrl", 2);
        PlayerPrefManager.ClearAllPlayerPref();
        Restart();
        Assert.False(PlayerPrefs.HasKey("Ctrl"));
    }
}
