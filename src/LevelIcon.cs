/*
 * Represents one level in a level-select list: it shows the level number, its stars and its locked
 * state, and marks itself as the chosen level when clicked. Selection is kept exclusive through
 * the notification center: a click broadcasts SetUnChoosed, which every icon observes, before the
 * clicked icon selects itself and posts UpgardePeopleInfo.
 */
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;
using eeGames.Widget;
public class LevelIcon : MonoBehaviour {

    public Text levelText1;
    public Text levelText2;
    public Text levelText3;
    public int level = 0;

    public int starCount = 0;

    public GameObject lockimage;
    public GameObject Unlock;
    public GameObject starImage;
    public GameObject choosedObj;

    public bool islock = false;
    /// <summary>
    /// Starts true so that the SetUnChoosed call in Awake passes its guard and hides the selection
    /// marker on every icon.
    /// </summary>
    public bool isChoosed = true;

    public Image[] starImages;

    void Awake() {
        SetUnChoosed();
    }

    void Start() {

        NotificationCenter.DefaultCenter.AddObserver(this, "SetUnChoosed");
        levelText1.text = "" + level;
        levelText2.text = "" + level;
        levelText3.text = "" + level;
    }

    public void SetStar(int number) {

        // Shows the first number stars and hides the rest; with three images and number 2, images
        // 0 and 1 are shown and image 2 hidden, while zero or less hides all.
        for (int i = 0; i < starImages.Length; i++) {

            if (i < number) {
                if (!starImages[i].gameObject.activeSelf) {
                    starImages[i].gameObject.SetActive(true);
                }
            }
            else {
                if (starImages[i].gameObject.activeSelf) {
                    starImages[i].gameObject.SetActive(false);
                }
            }
        }
    }

    public void SetLock() {

        islock = true;
        lockimage.SetActive(true);
        Unlock.SetActive(false);
        // Stars are hidden by scaling to zero rather than by deactivating, and SetUnLock restores
        // scale one.
        starImage.transform.localScale = Vector3.zero;
    }

    public void SetUnLock() {

        islock = false;
        lockimage.SetActive(false);
        Unlock.SetActive(true);
        starImage.transform.localScale = Vector3.one;
    }

    public void SetChoosed() {

        if (!isChoosed) {
            choosedObj.SetActive(true);

            UITween.ShowTween("OpenLetter");

            isChoosed = true;
            NotificationCenter.DefaultCenter.PostNotification(this, "UpgardePeopleInfo");
        }
    }

    public void SetUnChoosed() {

        if (isChoosed) {

            UITween.HideTween("OpenLetter");
            choosedObj.SetActive(false);

            isChoosed = false;
        }
    }

    public void OnClick() {

        MasterAudio.PlaySound("Menu_Click01");

        if (!islock) {

            Main.Sington().GetUserData().nowlevel = level;

            if (!isChoosed) {
                // The broadcast comes before SetChoosed: if it also reaches this icon, isChoosed
                // is still false and nothing happens, whereas afterwards it would undo the
                // selection.
                NotificationCenter.DefaultCenter.PostNotification(this, "SetUnChoosed");
                SetChoosed();
                NotificationCenter.DefaultCenter.PostNotification(this, "UpgardePeopleInfo");
            }
            
        }
    }
}
