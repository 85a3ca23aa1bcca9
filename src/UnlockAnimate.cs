/*
 * Plays an elastic pop on two or three transforms: each snaps to half its resting scale and tweens
 * back over 0.5 seconds, the first starting 0.1 seconds after the second.
 */
using UnityEngine;
using DG.Tweening;
using eeGames.Widget;
using DarkTonic.MasterAudio;

public class UnlockAnimate : MonoBehaviour {
    public Transform[] list;
    private Vector3 s1;
    private Vector3 s2;
    private Vector3 s3;

    void Start() {

        // Resting scales are cached once, so a shake during a running tween still returns to the
        // original size; list needs at least two entries.
        s1 = list[0].transform.localScale;
        s2 = list[1].transform.localScale;


        if (list.Length == 3)
        {
            s3 = list[2].transform.localScale;

        }
    }

    public void shake()
    {
        Invoke("Play2", 0);
        Invoke("Play1", 0.1f);
        if (list.Length == 3)
        {
            Play3();
        }
    }

    void Play1()
    {
        list[0].transform.localScale = s1 * 0.5f;
        list[0].DOScale(s1, 0.5f).SetEase(Ease.OutElastic);
    }

    void Play2()
    {
        list[1].transform.localScale = s2 * 0.5f;
        list[1].DOScale(s2, 0.5f).SetEase(Ease.OutElastic);

    }
    void Play3()
    {
        list[2].transform.localScale = s3 * 0.5f;
        list[2].DOScale(s3, 0.5f).SetEase(Ease.OutElastic);

    }
}
