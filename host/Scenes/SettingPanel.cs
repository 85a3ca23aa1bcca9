// The host's SettingPanel widget prefab (pushed by the Garage's top bar): sound and music toggles, panel audio, back.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Registers the SettingPanel prefab, whose root carries SettingPanelW, SoundSetting and
    /// SoundOpenClose together on one object.
    /// </summary>
    static void RegisterSettingPanel()
    {
        Engine.RegisterPrefab("SettingPanel", () =>
        {
            GameObject root = Obj("SettingPanel");
            root.AddComponent<SettingPanelW>();
            SoundSetting sound = root.AddComponent<SoundSetting>();
            sound.music = Add<Toggle>("PanelMusicToggle", root.transform);
            // The toggles reach SoundSetting's OnMusic and OnSound by method name, so renaming
            // those methods breaks these links.
            sound.music.onValueChanged.AddPersistentListener(sound, "OnMusic");
            sound.sound = Add<Toggle>("PanelSoundToggle", root.transform);
            sound.sound.onValueChanged.AddPersistentListener(sound, "OnSound");
            SoundOpenClose audio = root.AddComponent<SoundOpenClose>();
            // SoundOpenClose starts with empty lists; the two audio sources are added as children
            // of root, since audio.transform is root's transform, but are not put into those lists
            // here.
            audio.audioSource = new List<AudioSource>();
            audio.audioSourceValue = new List<float>();
            Add<AudioSource>("PanelAudio1", audio.transform);
            Add<AudioSource>("PanelAudio2", audio.transform);
            // The back button calls SoundSetting.OnBack by name and plays a click through
            // ButtonSoundOnClick with a new clip named "click".
            Button back = UIButton("PanelBackButton", root.transform, sound, "OnBack");
            back.gameObject.AddComponent<ButtonSoundOnClick>().click = new AudioClip { name = "click" };
            return root;
        });
    }
}
