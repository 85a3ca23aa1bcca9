// Stand-in for Master Audio: sounds are logged as "[sound] <name>" while the mixer volume is above 0; volumes kept in PlayerPrefs.
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    public static class MasterAudio
    {
        public static void PlaySound(string sType)
        {
            if (PersistentAudioSettings.MixerVolume > 0)
            {
                Debug.Log("[sound] " + sType);
            }
        }

        public static void PlaySound3DAtTransform(string sType, Transform sourceTrans)
        {
            // sourceTrans is ignored, whereas Master Audio plays the sound at that Transform's
            // position.
            PlaySound(sType);
        }

        public static void StopBus(string busName)
        {
            Debug.Log("[stop bus] " + busName);
        }
    }

    public static class PersistentAudioSettings
    {
        public static float MixerVolume
        {
            get { return PlayerPrefs.GetFloat("MA_mixerVolume", 1f); }
            set { PlayerPrefs.SetFloat("MA_mixerVolume", value); }
        }

        public static float MusicVolume
        {
            get { return PlayerPrefs.GetFloat("MA_musicVolume", 1f); }
            set { PlayerPrefs.SetFloat("MA_musicVolume", value); }
        }
    }
}
