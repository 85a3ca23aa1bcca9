/*
 * Lets a UI event play the MasterAudio group named in audioGroupName.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class MasterAudioPlaySound : MonoBehaviour {
    public string audioGroupName;
	public void PlaySound()
    {
        MasterAudio.PlaySound(audioGroupName);
    }
}
