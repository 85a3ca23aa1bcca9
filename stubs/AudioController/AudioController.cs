// Stand-in for the AudioController toolkit: Play logs "[sound] <name>" and hands back an AudioObject; names played count as playing.
using System.Collections.Generic;
using UnityEngine;

public class AudioObject
{
    public float pitch = 1f;
}

public static class AudioController
{
    static readonly HashSet<string> played = new HashSet<string>();

    static AudioController()
    {
        Engine.OnReset += played.Clear;
    }

    public static AudioObject Play(string audioID, float volume, float delay, float startTime)
    {
        Debug.Log("[sound] " + audioID);
        played.Add(audioID);
        return new AudioObject();
    }

    public static AudioObject Play(string audioID, Vector3 worldPosition, Transform parentObj, float volume, float delay, float startTime)
    {
        return Play(audioID, volume, delay, startTime);
    }

    public static bool IsPlaying(string audioID)
    {
        return played.Contains(audioID);
    }
}
