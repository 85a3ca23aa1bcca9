/*
 * Shows a UI image overlay that fades from clear to black and back, and either sends a callback by
 * SendMessage or loads a scene while the screen is covered. Each static entry point instantiates
 * the "FadeCanvas" resource only when the static single is empty, so calls made during a running
 * fade are ignored. The tweens use unscaled time, so they run even when time scale is zero. The
 * chain runs StartFade then FadeOver, or StartFadeChangeScene then Change1, and both paths end in
 * FadeOver2, which destroys the overlay.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
/// <summary>
/// 主打淡入淡出的效果，和淡出之后执行一个函数
/// </summary>
public class FadeEffect : MonoBehaviour {

    /// <summary>
    /// 图片，需要是UI的那个
    /// </summary>
    public Image fader;
    /// <summary>
    /// UGUI有动画的结束事件，但是UGUI的渐变效果需要脚本才可以启动，这个就是脚本那个组件所在的物体
    /// </summary>
    public GameObject mobj;
    /// <summary>
    /// 消失之后执行的函数
    /// </summary>
    public string mfun;
    /// <summary>
    /// 淡入的时间
    /// </summary>
    public float ftime;


    /// <summary>
    /// Pause at full black before the fade back out begins, applied as the tween delay.
    /// </summary>
    public float keeptime;

    public static FadeEffect single;


    public string SceneName;
    public static string LastSceneName;
	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void Change1()
    {
        // The scene load and the fade-out tween start together. The overlay survives the load
        // because the scene-change entry points mark it DontDestroyOnLoad.
        Application.LoadLevel(SceneName);
        fader.DOFade(0, ftime).SetEase(Ease.Linear).SetUpdate(true).OnComplete(FadeOver2).SetDelay(keeptime);
    }
    void FadeOver2()
    {
        if (mobj != null)
        {
            // mfun is sent only after the overlay has faded back to clear, and only when a target
            // object was given.
            mobj.SendMessage(mfun);
        }
        Destroy(this.gameObject);
    }
    /// <summary>
    /// Fades back to clear with or without mobj, so the overlay is destroyed and single is freed.
    /// </summary>
    void FadeOver()
    {
        fader.DOFade(0, ftime).SetEase(Ease.Linear).SetUpdate(true).OnComplete(FadeOver2).SetDelay(keeptime);
    }
    public void StartFade()
    {
        // Starts from transparent black whatever colour the prefab image has.
        fader.color = new Color(0, 0, 0, 0);
        fader.DOFade(1, ftime).SetEase(Ease.Linear).SetUpdate(true).OnComplete(FadeOver);
    }
    public void StartFadeChangeScene()
    {
        fader.color = new Color(0, 0, 0, 0);
        fader.DOFade(1, ftime).SetUpdate(true).SetEase(Ease.Linear).OnComplete(Change1);
    }
    /// <summary>
    /// 直接调用这个函数都可以执行这个函数和淡入淡出效果
    /// </summary>
    /// <param name="ftime">渐变时候的时间</param>
    /// <param name="messobj">渐变完成之后执行函数的物体</param>
    /// <param name="messfun">执行的函数，是string类型的</param>
    public static void DoFade(float ftime, GameObject messobj = null, string messfun = "",float keeptime = 0)
    {
        if (single == null)
        {
            single = ((GameObject)Instantiate(Resources.Load("FadeCanvas"))).GetComponent<FadeEffect>();
            single.ftime = ftime;
            single.keeptime = keeptime;
            single.mobj = messobj;
            single.mfun = messfun;
            single.StartFade();
        }
    }
    /// <summary>
    /// 回到上一个场景
    /// </summary>
    /// <param name="ftime">淡入淡出的时间</param>
    public static void BackLastScene( float ftime =0.5f,float keeptime = 0.2f)
    {
        if (single == null)
        {
            single = ((GameObject)Instantiate(Resources.Load("FadeCanvas"))).GetComponent<FadeEffect>();
            DontDestroyOnLoad(single);
            single.ftime = ftime;
            single.keeptime = keeptime;
            single.SceneName = LastSceneName;
            // Swaps the two names so the scene being left becomes the next target. Going from A to
            // B and calling this twice returns to A, then back to B.
            LastSceneName = Application.loadedLevelName;
            single.StartFadeChangeScene();
        }
    }
    /// <summary>
    /// 执行带有加载界面和淡入淡出的场景切换
    /// </summary>
    /// <param name="sceneName">场景名称，最好是Build中有的场景</param>
    /// <param name="ftime">淡入淡出的时间</param>
    public static void DoChangeScene(string sceneName ="", float ftime = 0.5f, float keeptime = 0.2f)
    {
        if (single == null)
        {
            single = ((GameObject)Instantiate(Resources.Load("FadeCanvas"))).GetComponent<FadeEffect>();
            DontDestroyOnLoad(single);
            single.ftime = ftime;
            single.keeptime = keeptime;
            single.SceneName = sceneName;
            LastSceneName = Application.loadedLevelName;
            single.StartFadeChangeScene();
        }
    }
}
