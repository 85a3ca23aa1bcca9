/*
 * Types a string into a Text one character every time seconds, looping an optional audio source
 * while it runs and calling a callback at the end.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PrintTextLetterByLetter : MonoBehaviour
{
    string str;

    public AudioSource audio;

    public void PrintText(Text targetText, string targetString = "", float time = 0.1f, System.Action callBack = null)
    {
        // When the text already shows the target, nothing starts and the callback is not called.
        if (targetText.text != targetString)
        {
            StartPlayAudio();
            StartCoroutine(AnimateText(targetText, targetString, time, callBack));
        }
    }

    IEnumerator AnimateText(Text targetText, string strComplete, float time, System.Action callBack = null)
    {
        int i = 0;
        str = string.Empty;
        while (i < strComplete.Length)
        {
            str += strComplete[i++];
            // A "|" cursor shows after every even count, so it blinks; for "Hi!" the frames are
            // "H", "Hi|", "Hi!".
            if (i % 2 == 0)
            {
                targetText.text = str + "|";
            }
            else
            {
                targetText.text = str;
            }
            yield return new WaitForSeconds(time);
        }
        targetText.text = strComplete;
        StopPlayAudio();
        if (callBack != null)
        {
            callBack();
        }
    }

    public void StartPlayAudio()
    {
        if (audio)
        {
            audio.volume = 1;
            audio.loop = true;
            audio.Play();
        }
    }

    public void StopPlayAudio()
    {
        if (audio)
        {
            audio.volume = 0;
            audio.Stop();
        }
    }
}
