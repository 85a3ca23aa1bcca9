/*
 * Binds the sound and music toggles to MasterAudio's persistent mixer and music volumes and
 * mirrors them in Main.Sington() flags. Start reads the saved volumes. OnSound and OnMusic write
 * full or zero volume, and OnSound also posts the notifications that SoundOpenClose handles.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundSetting : MonoBehaviour {
	public Toggle music;
	public Toggle sound;
	// Use this for initialization
	void Start () {
		// Only a volume of exactly 0 turns a toggle off; any other value leaves the toggle at its
		// inspector state and counts as on.
		if (DarkTonic.MasterAudio.PersistentAudioSettings.MixerVolume == 0) {
			sound.isOn = false;
			Main.Sington ().isSoundOn = false;
		} else {
			Main.Sington ().isSoundOn = true;
		}
		if (DarkTonic.MasterAudio.PersistentAudioSettings.MusicVolume == 0) {
			music.isOn = false;
			Main.Sington ().isMuiscOn = false;
		} else {
			Main.Sington ().isMuiscOn = true;
		}
	}
	


	public void OnSound(bool ison){
		if (ison == true) {
			// Turning sound on always restores volume 1, not any earlier level.
			DarkTonic.MasterAudio.PersistentAudioSettings.MixerVolume = 1f;
			Main.Sington ().isSoundOn = true;
			// Posting after the volume change lets observers enable their AudioSources.
			NotificationCenter.DefaultCenter.PostNotification (this, "OpenAudioSource");
		} else {
			DarkTonic.MasterAudio.PersistentAudioSettings.MixerVolume = 0f;

			NotificationCenter.DefaultCenter.PostNotification (this, "CloseAudioSource");
			Main.Sington ().isSoundOn = false;
		}
	}
	public void OnMusic(bool ison){
		if (ison == true) {
			DarkTonic.MasterAudio.PersistentAudioSettings.MusicVolume = 1f;
			Main.Sington ().isMuiscOn = true;
		} else {
			DarkTonic.MasterAudio.PersistentAudioSettings.MusicVolume = 0f;
			Main.Sington ().isMuiscOn = false;
		}
	}


	public void OnBack()
	{
		// Posts "OnPanelBack" for whichever observer closes this panel.
		NotificationCenter.DefaultCenter.PostNotification (this, "OnPanelBack");
	}
}
