/*
 * Persistent game manager that is reached through the lazily created Sington(). It holds the sound
 * switches and wraps GameDataEditor data. Awake loads GDEDataManager from "gde_data" before any
 * Get* lookup can find entries, and Start keeps the object alive across scene loads. Coin changes
 * from ChangeCoin and SpendCash write to the money field of the "UserData" entry. The coins field
 * is read separately from PlayerPrefs. Update opens an exit dialog on Escape.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;
public class Main : MonoBehaviour
{
    static Main mainSington;
    public bool isMuiscOn =true;
    public bool isSoundOn = true;

    public int coins = 100;

    public string nowCar = "Car1";

    public int boostmax = 9;
    public int oilmax = 9;
    public int empmax = 9;
    public int TotalLevelCount = 40;


    //来判定当前游戏是否为Debug模式
    public bool DebugVersion
    {
        get
        {
           return false;
        }
    }
    public void ChangeCoin(int aDDNumber)
    {
        // A negative aDDNumber subtracts. The change goes through the singleton's data, not
        // through this instance.
        Sington().GetUserData().money += aDDNumber;
    }
    //来判定当前游戏是否为PC上的编辑器版本
    public bool PcEditor
    {
        get
        {
            // Only the Windows editor counts here, so other editor platforms return false.
            return (Application.platform == RuntimePlatform.WindowsEditor);
        }
    }
    void Awake()
    {
        GDEDataManager.Init("gde_data", false);
        // Overwrites the inspector default of 100 with the saved "Coin" value, or 0 if none is
        // saved. This value is not the UserData money field.
        coins = PlayerPrefs.GetInt("Coin", 0);
    }
    void Start()
    {

        DontDestroyOnLoad(gameObject);

    }
    //播放2D声音
    public AudioObject Play2DSound(string soundname, float volume = 1, float pitch = 1, float delay = 0, float starttime = 0)
    {
        if (isSoundOn)
        {
            // The pitch is not part of the Play call, so it is applied to the returned object
            // afterwards.
            AudioObject tempAO = AudioController.Play(soundname, volume, delay, starttime);

            if (tempAO != null)
            {
                tempAO.pitch = pitch;
            }
            return tempAO;
        }
        // Callers get null when sound is off, as well as when Play returns nothing.
        return null;
    }

    //播放3D声音
    public AudioObject PlaySound(string soundname, Vector3 sposition, Transform parent, float volume = 1, float pitch = 1, float delay = 0, float starttime = 0)
    {
        if (isSoundOn)
        {
            AudioObject tempAO = AudioController.Play(soundname, sposition, parent, volume, delay, starttime);
            if (tempAO != null)
            {
                tempAO.pitch = pitch;
            }
            return tempAO;
        }
        return null;
    }
    /// <summary>
    /// 得到单例的方法
    /// </summary>
    /// <returns></returns>
    public static Main Sington()
    {
        if (mainSington == null)
        {

            //生成mainSinton对象
            mainSington = new GameObject("Main").AddComponent<Main>();

            return mainSington;
        }
        else
        {
            return mainSington;
        }

    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape is ignored in any scene whose name contains "Loading" or "InGame".
            if (Application.loadedLevelName.Contains("Loading") || Application.loadedLevelName.Contains("InGame"))
            {
                return;
            }
            else
            {
                if (GameObject.Find("ExitGame") == null)
                {
                    GameObject obj = Instantiate(Resources.Load("ExitGame")) as GameObject;
                    // Instantiate adds "(Clone)" to the name, so the rename is what lets the Find
                    // check above stop a second dialog.
                    obj.name = "ExitGame";
                }
            }
        }
    }
    public Dictionary<string, object> GetGameDate()
    {
        return GDEDataManager.DataDictionary;
    }
    public List<string> GetKeysBySchema(string schemaName)
    {
        List<string> stringList;
        GDEDataManager.GetAllDataKeysBySchema(schemaName, out stringList);

        return stringList;
    }
    public GDELevelDataData GetNowLevelData(int levelIndex)
    {
        GDELevelDataData nowLevelData;
        // Level keys are "Level" plus the index, so index 3 looks up "Level3". The out value is
        // returned whether or not the lookup succeeds.
        GetGameDate().TryGetCustom("Level"+levelIndex, out nowLevelData);
        return nowLevelData;
    }
    public GDEShopData GetShopData(string key)
    {
        GDEShopData nowShopData;
        GetGameDate().TryGetCustom(key,out nowShopData);
        return nowShopData;
    }
    public GDECarData GetCarData(string key)
    {
        GDECarData nowcarData;
        GetGameDate().TryGetCustom(key, out nowcarData);
        return nowcarData;
    }
    public GDEUserDataData GetUserData()
    {
        GDEUserDataData userData;
        GetGameDate().TryGetCustom("UserData", out userData);
        return userData;
    }
    public void SpendCash(int number)
    {
        // Counterpart of ChangeCoin on the same money field. For example, money 500 with
        // SpendCash(200) leaves 300.
        GetUserData().money -= number;
    }
}
