/*
 * LoadScene stores the target in the static loadName and fades into a loading scene through
 * ChangeScene. Inside that scene, this component either loads loadName asynchronously and shows
 * its progress, or counts keepTime down and then hands the change to FadeEffect.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
public class Loading : MonoBehaviour {

    public static string loadName;
    AsyncOperation async;
    int progress = 0;
    public float value = 0;
    public float keepTime;
    float totleTime;

    private bool isStart = false;
    public bool isAsync = true;

    public Text LoadingText;
    public Image LoadingImage;
    void Start()
    {
        TimeManager.scale = 1;
        totleTime = keepTime;
        if (isAsync)
        {
            // Waits one second of scaled time before the load starts.
            Invoke("StartLoadScene", 1);
        }
    }
    void StartLoadScene()
    {
        Debug.Log("Start Load Scene : " + Time.time);
        StartCoroutine(loadScene());
    }
    IEnumerator loadScene()
    {
       
        yield return new WaitForEndOfFrame();
        Debug.Log("loadScene: " + Time.time);
        async = Application.LoadLevelAsync(loadName);

        isStart = true;
            yield return async;
    }

    void OnGUI()
    {
    }
    void Update()
    {
        if (isAsync)
        {
            if (isStart)
            {
                // A progress of 0.45 shows as "45%"; the cast truncates any fraction.
                progress = (int)(async.progress * 100);
                value = async.progress;
                if (LoadingText)
                {
                    LoadingText.text = progress.ToString() + "%";
                }
                if (LoadingImage)
                {
                    Debug.Log("Now progress : "+async.progress+" --> Time"+ Time.time);
                    LoadingImage.fillAmount = async.progress;
                }
            }
        }else
        {
            if(keepTime <= 0)
            {
                // This call repeats every frame after the countdown ends. DoChangeScene ignores
                // calls while its overlay exists, so only the first one starts a change.
                FadeEffect.DoChangeScene(loadName);
            }else
            {
                keepTime -= Time.deltaTime;
                // Gives the fraction of time elapsed: keepTime 2 with 0.5 s gone gives 1 - 1.5/2 =
                // 0.25.
                value = 1 - (keepTime / totleTime);
            }
        }
    }
    /// <summary>
    /// 执行带有加载界面的场景跳转
    /// </summary>
    /// <param name="sceneName">场景名称</param>
    public static void LoadScene(string sceneName,string loadingScene = "Loading")
    {
        loadName = sceneName;
        ChangeScene.StartChange(loadingScene,2);
    }
}
