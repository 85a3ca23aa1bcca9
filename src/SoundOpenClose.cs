/*
 * Enables or disables the AudioSources under this object on "CloseAudioSource" and
 * "OpenAudioSource" notifications, such as those SoundSetting posts. At start, a saved MasterAudio
 * mixer volume of exactly 0 means off and any other value means on.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundOpenClose : MonoBehaviour {
	public List<AudioSource> audioSource;
	public List<float> audioSourceValue;

	// Use this for initialization
	void Start () {
		NotificationCenter.DefaultCenter.AddObserver (this, "CloseAudioSource");
		NotificationCenter.DefaultCenter.AddObserver (this, "OpenAudioSource");
		SearchAudioSources ();
		if (DarkTonic.MasterAudio.PersistentAudioSettings.MixerVolume == 0) {
			CloseAudioSource ();
		} else {
			OpenAudioSource ();
		}
	}

	public void SearchAudioSources(){
		// Unity's default GetComponentsInChildren skips inactive children, so their sources are
		// not collected.
		AudioSource[] audioSourceArr = this.transform.GetComponentsInChildren<AudioSource> ();
		// Clearing first replaces any inspector-assigned entries with the current children.
		audioSource.Clear ();
		audioSource.AddRange (audioSourceArr);
	}

	[ContextMenu("CloseAudioSource")]
	public void CloseAudioSource () {
		// Closing rescans so newly added sources are disabled too; opening reuses the cached list
		// and skips destroyed entries.
		SearchAudioSources ();
		for (int i = 0; i < audioSource.Count; i++) {
			audioSource [i].enabled = false;
		}
	}
	[ContextMenu("OpenAudioSource")]
	public void OpenAudioSource () {
		for (int i = 0; i < audioSource.Count; i++) {
			if (audioSource[i] != null) {
				audioSource [i].enabled = true;
			}

		}
	}
}
