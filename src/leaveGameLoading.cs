using UnityEngine;

/// <summary>
/// Loading scene shown while leaving a game; it waits two seconds and then loads the stored target
/// scene.
/// </summary>
public class leaveGameLoading : MonoBehaviour
{

    // Specify when create this object
    public static string targetLoadScene;

    public Transform loader;

    void Start()
    {
        Invoke("Load", 2);
    }

    // Update is called once per frame
    void Update()
    {
        // Spins the loader clockwise at 300 degrees per second.
        loader.Rotate(0, 0, -300 * Time.deltaTime);
    }

    void Load()
    {
        Application.LoadLevel(targetLoadScene);
    }

    /** 
     * 将游戏退回目标界面
     **/
    public static void LeaveGame(string targetScene)
    {
        // The static target is assigned after the load request; the scene change happens later, so
        // Start still reads the new value.
        Application.LoadLevel("LeaveGameLoading");
        targetLoadScene = targetScene;
    }
}
