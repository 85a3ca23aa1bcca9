// J2-J10: the app shell, scene changes (changer, Loading, FadeEffect, LeaveGameLoading), title, help, settings, sound panel.
using System.Collections.Generic;
using System.Linq;
using DarkTonic.MasterAudio;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Covers the app shell: Main's singleton, sound and coins, scene changes through the changer,
/// Loading, FadeEffect and LeaveGameLoading, and the title, help, settings and sound panel.
/// </summary>
public class MenuTests : GameTest
{
    /// <summary>
    /// Counts how many times OnPanelBack is delivered to it, once it is registered with the
    /// NotificationCenter under that name.
    /// </summary>
    class PanelBackSpy : MonoBehaviour
    {
        public int backs;

        void OnPanelBack()
        {
            backs++;
        }
    }

    static int Count(string name)
    {
        // Counts objects whose name matches exactly, for example spotting a second "changer" or
        // "ExitGame".
        return Engine.Objects().Count(go => go.name == name);
    }

    [Fact]
    public void EscapeOpensOnePromptOutsideLoadingAndSoundOffPlaysNothing()
    {
        Load("Cover");
        // A second Escape on Cover does not open a second exit prompt. In the Loading scene,
        // Escape opens none.
        Do("key Escape");
        Do("key Escape");
        Assert.Equal(1, Count("ExitGame"));
        Main main = Main.Sington();
        Load("Loading");
        Do("key Escape");
        Assert.Equal(0, Count("ExitGame"));
        // Main survives the scene change as the same live instance.
        Assert.Same(main, Main.Sington());
        Assert.True(main);

        main.isSoundOn = false;
        // With sound off, both play calls return null and log nothing. With sound on, the third
        // argument of Play2DSound sets the pitch, here 2.
        Assert.Null(main.Play2DSound("horn"));
        Assert.Null(main.PlaySound("horn", Vector3.zero, null));
        Assert.False(Logged("[sound] horn"));
        main.isSoundOn = true;
        Assert.Equal(2f, main.Play2DSound("horn", 1, 2).pitch);
        Assert.True(Logged("[sound] horn"));

        int money = main.GetUserData().money;
        // A coin change is kept across Restart: 30 coins spent stay spent.
        main.ChangeCoin(-30);
        Restart();
        Assert.Equal(money - 30, Money);
    }

    [Fact]
    public void TitleButtonStartsOneFadeThatLoadsAtFullAlphaAndGoes()
    {
        Load("Cover");
        Do("click SettingButton");
        // The Setting button has already started a change, so this call adds no second changer and
        // does not redirect: the game still ends up in Setting.
        ChangeScene.StartChange("Help");
        Assert.Equal(1, Count("changer"));
        ChangeScene changer = Find("changer").GetComponent<ChangeScene>();
        Do("wait 0.5");
        Assert.Equal("Cover", Application.loadedLevelName);
        // Halfway through, the fade alpha is near 0.5. The scene switches after about one second
        // at full alpha, and the changer outlives the load until it fades out and is destroyed.
        Assert.InRange(changer.nowalpha, 0.4f, 0.6f);
        Do("wait 0.6");
        Assert.Equal("Setting", Application.loadedLevelName);
        Assert.Equal("Cover", ChangeScene.lastSceneName);
        Assert.True(changer);
        Do("wait 1.1");
        Assert.False(changer);
    }

    [Fact]
    public void LoadingShowsProgressThenTheTarget()
    {
        Load("Cover");
        Loading.LoadScene("Garage");
        Do("wait 0.6");
        Assert.Equal("Loading", Application.loadedLevelName);
        Text text = Find("LoadingText").GetComponent<Text>();
        Image bar = Find("LoadingBar").GetComponent<Image>();
        List<string> shown = new List<string>();
        float fill = 0;
        // Steps frame by frame while the Loading scene is up, capped at 300 steps. The text moves
        // in quarters from "0%" to "100%" and the bar ends full.
        for (int i = 0; i < 300 && Application.loadedLevelName == "Loading"; i++)
        {
            shown.Add(text.text);
            fill = bar.fillAmount;
            Engine.Step();
        }
        Assert.Equal(new[] { "0%", "25%", "50%", "75%", "100%" }, shown.Distinct());
        Assert.Equal(1f, fill);
        Assert.Equal("Garage", Application.loadedLevelName);
    }

    [Fact]
    public void TimedLoadingWaitsThenFadesOverOnce()
    {
        Load("Cover");
        Loading.loadName = "Help";
        Loading timed = new GameObject("TimedLoading").AddComponent<Loading>();
        // A synchronous Loading holds for keepTime (1 s): its value is near 0.5 halfway through,
        // and only afterwards does exactly one FadeCanvas appear. The scene changes about 0.6 s
        // later, and the canvas is removed once the fade is over.
        timed.isAsync = false;
        timed.keepTime = 1;
        Do("wait 0.5");
        Assert.InRange(timed.value, 0.45f, 0.55f);
        Assert.Equal(0, Count("FadeCanvas(Clone)"));
        Do("wait 0.6");
        Assert.Equal(1, Count("FadeCanvas(Clone)"));
        Assert.Equal("Cover", Application.loadedLevelName);
        Do("wait 0.6");
        Assert.Equal("Help", Application.loadedLevelName);
        Do("wait 1");
        Assert.Equal(0, Count("FadeCanvas(Clone)"));
    }

    [Fact]
    public void FadeCallsBackByNameChangesSceneAndGoesBack()
    {
        Load("Cover");
        FadeEffect.DoFade(0.5f);
        Do("wait 1.1");
        // A fade with no callback clears FadeEffect.single when done.
        Assert.False(FadeEffect.single);
        FadeEffect.DoFade(0.5f, Find("Cover"), "OnHelp");
        // Started while the first fade is running, this second request has no effect: only OnHelp
        // runs. It runs at full alpha, so the changer for "Help" appears only after the fade
        // peaks.
        FadeEffect.DoFade(0.5f, Find("Cover"), "OnSetting");
        Do("wait 0.5");
        Assert.Equal(1f, Find("Fader").GetComponent<Image>().color.a, 2);
        Assert.Equal(0, Count("changer"));
        Do("wait 0.6");
        Assert.Equal("Help", Find("changer").GetComponent<ChangeScene>().loadName);
        Assert.False(FadeEffect.single);
        Do("wait 2");

        FadeEffect.DoChangeScene("Setting");
        Do("wait 1.5");
        Assert.Equal("Setting", Application.loadedLevelName);
        Assert.False(FadeEffect.single);
        // BackLastScene returns to the scene shown before Setting, which here is Help.
        FadeEffect.BackLastScene();
        Do("wait 1.5");
        Assert.Equal("Help", Application.loadedLevelName);
    }

    [Fact]
    public void LeaveGameSpinsTheLoaderThenLoadsTheTargetAfterTwoSeconds()
    {
        Load("Help");
        leaveGameLoading.LeaveGame("Cover");
        Do("wait 1");
        Assert.Equal("LeaveGameLoading", Application.loadedLevelName);
        // The loader spins while the transition scene is shown. The target loads between 1.9 and
        // 2.1 seconds after LeaveGame.
        Assert.NotEqual(0f, Find("Loader").transform.localEulerAngles.z);
        Do("wait 0.9");
        Assert.Equal("LeaveGameLoading", Application.loadedLevelName);
        Do("wait 0.2");
        Assert.Equal("Cover", Application.loadedLevelName);
    }

    [Fact]
    public void TitleTogglesSetFlagsAndCarGoesToHelpFirstThenGarage()
    {
        Load("Cover");
        Assert.True(Find("SoundToggle").GetComponent<tk2dUIToggleButton>().IsOn);
        Do("click SoundToggle");
        Do("click MusicToggle");
        Main main = Main.Sington();
        // Each title toggle clears its flag on Main, and reloading Cover shows both toggles off.
        // Turning music back on leaves sound off.
        Assert.False(main.isSoundOn);
        Assert.False(main.isMuiscOn);
        Load("Cover");
        Assert.False(Find("SoundToggle").GetComponent<tk2dUIToggleButton>().IsOn);
        Assert.False(Find("MusicToggle").GetComponent<tk2dUIToggleButton>().IsOn);
        Do("click MusicToggle");
        Assert.True(main.isMuiscOn);
        Assert.False(main.isSoundOn);

        // The first car click goes to Help while ShowHelp is unset. After Help has been seen, the
        // same click goes to the Garage and ShowHelp reads 1.
        Do("click CarButton");
        Do("wait 1.1");
        Assert.Equal("Help", Application.loadedLevelName);
        Do("wait 1");
        Do("click HelpBackButton");
        Do("wait 1.1");
        Assert.Equal("Cover", Application.loadedLevelName);
        Do("wait 1");
        Do("click CarButton");
        Do("wait 1.1");
        Assert.Equal("Garage", Application.loadedLevelName);
        Assert.Equal(1, PlayerPrefs.GetInt("ShowHelp"));

        Load("Cover");
        Do("click QuitButton");
        Assert.True(Engine.quitRequested);
    }

    [Fact]
    public void HelpTextIsRevealedLineByLineOncePerRun()
    {
        // Reset to 0 so this run plays the reveal.
        HelpDescription.showTime = 0;
        Load("Help");
        GameObject desc = Find("HelpDescription");
        Transform[] masks = { Find("Mask1").transform, Find("Mask2").transform, Find("Mask3").transform };
        tk2dSprite cursor = Find("Cursor").GetComponent<tk2dSprite>();
        AudioSource keys = Find("KeyboardSound").GetComponent<AudioSource>();
        Assert.True(keys.isPlaying);
        Do("wait 0.5");
        // At 0.5 s the first mask is done at x = 2, the second is moving, and the third is still
        // at -1. The cursor sits on the moving mask, and the keyboard sound mutes once the text is
        // fully shown.
        Assert.Equal(2f, masks[0].localPosition.x);
        Assert.InRange(masks[1].localPosition.x, -1.2f, -0.6f);
        Assert.Equal(-1f, masks[2].localPosition.x);
        Assert.Equal(masks[1].localPosition, cursor.transform.localPosition);
        Assert.InRange(cursor.color.a, 0.01f, 1f);
        Assert.Equal(1f, keys.volume);
        Do("wait 0.6");
        Assert.Equal(0f, keys.volume);
        Assert.False(desc);

        Load("Cover");
        // Later visits in the same run skip the reveal: the description object is absent and the
        // keyboard sound is silent.
        Load("Help");
        Assert.Null(GameObject.Find("HelpDescription"));
        Assert.False(Find("KeyboardSound").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void FromAnEmptyPrefsFileEachControlChoiceIsSavedAndMarked()
    {
        // A prefs file holding only a space gives Restart a store with no saved keys, so the
        // defaults are used.
        System.IO.File.WriteAllText(PlayerPrefs.file, " ");
        Restart();
        Load("Setting");
        tk2dSprite[] ctrl = { Find("Ctrl1").GetComponent<tk2dSprite>(), Find("Ctrl2").GetComponent<tk2dSprite>(), Find("Ctrl3").GetComponent<tk2dSprite>() };
        // With nothing saved, the third control is marked and stored as 2. Clicking Ctrl1 stores 1
        // and Clicking Ctrl2 stores 0, and the choice is still marked after Restart.
        Assert.Equal(new[] { "settingbg1", "settingbg1", "settingbg2" }, ctrl.Select(s => s.CurrentSpriteName));
        Assert.Equal(2, PlayerPrefs.GetInt("Ctrl"));
        Do("click Ctrl1");
        Assert.Equal(1, PlayerPrefs.GetInt("Ctrl"));
        Assert.Equal(new[] { "settingbg2", "settingbg1", "settingbg1" }, ctrl.Select(s => s.CurrentSpriteName));
        Do("click Ctrl2");
        Assert.Equal(0, PlayerPrefs.GetInt("Ctrl"));

        Restart();
        Load("Setting");
        Assert.Equal("settingbg2", Find("Ctrl2").GetComponent<tk2dSprite>().CurrentSpriteName);
        Assert.Equal("settingbg1", Find("Ctrl3").GetComponent<tk2dSprite>().CurrentSpriteName);
    }

    [Fact]
    public void SoundPanelSavesVolumesSetsFlagsAndSwitchesItsSources()
    {
        PanelBackSpy spy = new GameObject("Spy").AddComponent<PanelBackSpy>();
        // The spy is registered before the panel exists, so the back notice is counted.
        NotificationCenter.DefaultCenter.AddObserver(spy, "OnPanelBack");
        Object.Instantiate(Resources.Load("SettingPanel"));
        Do("wait 0.1");
        AudioSource[] sources = { Find("PanelAudio1").GetComponent<AudioSource>(), Find("PanelAudio2").GetComponent<AudioSource>() };
        Assert.All(sources, s => Assert.True(s.enabled));
        // Turning sound off sets the mixer volume to 0, clears Main's flag and disables both panel
        // sources. Turning it back on restores all three.
        Do("click PanelSoundToggle");
        Assert.Equal(0f, PersistentAudioSettings.MixerVolume);
        Assert.False(Main.Sington().isSoundOn);
        Assert.All(sources, s => Assert.False(s.enabled));
        Do("click PanelSoundToggle");
        Assert.Equal(1f, PersistentAudioSettings.MixerVolume);
        Assert.True(Main.Sington().isSoundOn);
        Assert.All(sources, s => Assert.True(s.enabled));
        Do("click PanelMusicToggle");
        Assert.Equal(0f, PersistentAudioSettings.MusicVolume);
        Assert.False(Main.Sington().isMuiscOn);
        // Back posts OnPanelBack exactly once and plays the click sound, since sound is on at that
        // moment.
        Do("click PanelBackButton");
        Assert.Equal(1, spy.backs);
        Assert.True(Logged("[sound] play click"));
        // Turns sound off again so that after Restart both toggles and both flags start off.
        // Clicking sound then re-enables the panel's sources.
        Do("click PanelSoundToggle");

        Restart();
        Object.Instantiate(Resources.Load("SettingPanel"));
        Do("wait 0.1");
        Assert.False(Find("PanelSoundToggle").GetComponent<Toggle>().isOn);
        Assert.False(Find("PanelMusicToggle").GetComponent<Toggle>().isOn);
        Assert.False(Main.Sington().isSoundOn);
        Assert.False(Main.Sington().isMuiscOn);
        Assert.False(Find("PanelAudio1").GetComponent<AudioSource>().enabled);
        Do("click PanelSoundToggle");
        Assert.True(Find("PanelAudio2").GetComponent<AudioSource>().enabled);
    }
}
