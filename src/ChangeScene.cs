/*
 * Fades a full-screen texture in, loads a named scene once it is fully opaque, then fades back out
 * and destroys itself. StartChange creates the overlay from the "changer" resource and keeps it
 * alive across the load. Update drives nowalpha by real time, and OnGUI draws the texture with
 * that alpha.
 */
using UnityEngine;
using DG.Tweening;
public class ChangeScene : MonoBehaviour {

    public Texture image;

    public float nowalpha;
    public float addtime = 5.0f; 
    public bool isOut = true;
    public string loadName = string.Empty;
    static public string lastSceneName = string.Empty;

    double lastTime;
	// Use this for initialization
	void Start () {
        lastTime = Time.realtimeSinceStartup;
	}
	
	// Update is called once per frame
	void Update () {
        // Real-time delta since the previous frame, so time scale does not slow the fade. With
        // addtime 2, a 0.1 s frame moves alpha by 0.2, so each fade takes about 0.5 s.
        float nowtime = Time.realtimeSinceStartup - (float)lastTime;
        if(isOut)
        {
            nowalpha += nowtime * addtime;
            if (nowalpha >= 1)
            {
                nowalpha = 1;
                isOut = false;
                lastSceneName = Application.loadedLevelName;
                DOTween.Clear();
                Application.LoadLevel(loadName);
            }
        }else
        {
            nowalpha -= nowtime * addtime;
            if (nowalpha <= 0)
            {
                Destroy(gameObject);
            }
        }
        lastTime = Time.realtimeSinceStartup;
	}
    public void OnGUI()
    {
        GUI.depth = 0;
        Color c = GUI.color;
        GUI.color = new Color(1, 1, 1, nowalpha);
        GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), image);
        GUI.color = c;
    }

    public static void StartChange( string scenename ,float caddtime = 2)
    {
        // While an object named "changer" exists, further calls are ignored, so only one
        // transition runs at a time.
        if (!GameObject.Find("changer"))
        {
            GameObject go = (GameObject)Instantiate(Resources.Load("changer"));
            DontDestroyOnLoad(go);
            go.GetComponent<ChangeScene>().addtime = caddtime;
            go.GetComponent<ChangeScene>().loadName = scenename;
            go.name = "changer";
        }
    }
}
