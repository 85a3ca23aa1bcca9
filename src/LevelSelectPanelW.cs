using UnityEngine;
using UnityEngine.UI;
using eeGames.Widget;
using GameDataEditor;

/// <summary>
/// Level select panel: each icon is locked and starred from its level record, the letter shows the
/// chosen level, and its start button starts the mission.
/// </summary>
public class LevelSelectPanelW : Widget
{
    public LevelIcon[] levelIcons;
    public Text peopleName;
    public tk2dSprite peoplePhoto;
    public Text moneyText;

    // Awake is called when the script instance is being loaded.
    protected override void Awake()
    {
    }

    void Start()
    {
        NotificationCenter.DefaultCenter.AddObserver(this, "UpgardePeopleInfo");
        foreach (LevelIcon icon in levelIcons)
        {
            GDELevelDataData data = Main.Sington().GetNowLevelData(icon.level);
            if (data.isunlcok)
            {
                icon.SetUnLock();
            }
            else
            {
                icon.SetLock();
            }
            icon.SetStar(data.nowStars);
        }
    }

    void UpgardePeopleInfo()
    {
        GDELevelDataData data = Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel);
        peopleName.text = data.showName;
        peoplePhoto.SetSprite(data.peoplePhotoPath);
        moneyText.text = "" + data.money;
    }

    public void OnStart()
    {
        Loading.LoadScene("InGame");
    }

    void OnDestroy()
    {
        DestroyWidget();
    }
}
