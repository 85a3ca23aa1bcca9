/*
 * Lets the player pick a mission from a list of level buttons and shows its target and reward on a
 * paper panel. It also switches to the shop or car select scene. OnLevel handles a tapped button
 * and OpenByIndex redraws the buttons.
 */
using UnityEngine;

public class LevelSelectCtrl : MonoBehaviour
{
        public LevelButton[] levelButtonList;
        public int              nowLevel;
        public TargetPaper targetpaper;
        public int lockLevelCount=   30;
        public Transform content;
    //ScrollView滚动条
        public tk2dUIScrollableArea area;
        public tk2dUIScrollbar bar;
    void Start()
    {
   }
              void Init()
        {

        }
        void OnPlay()
        {  
            
        }
        void OnShop()
        {
            ChangeScene.StartChange("Shop",1);
        }

        void OnBack()
        {
            ChangeScene.StartChange("CarSelect", 1);
        }
        void OnLevel(tk2dUIItem evt)
        {
            LevelButton lb = evt.GetComponent<LevelButton>();
            // Tapping the level that is already selected does nothing, so the target paper is not
            // animated again. A locked button never becomes nowLevel; it shows the dialog below
            // instead.
            if (lb.level != nowLevel && !lb.islock)
            {
                nowLevel = lb.level;
                OpenByIndex(nowLevel);
            }
            if (lb.islock == true)
            {
                Dialog.AddInfo(gameObject, "LOCKED!\nPlease complete the previous mission first.", "", 0.2f, true);
            }
        }

        void OpenByIndex(int index)
        {

            // Every unlocked button is closed before the matching one is opened, so only one stays
            // open. If index matches no button, all unlocked ones end up closed and the paper is
            // left unchanged.
            for (int i = 0; i < levelButtonList.Length; i++)
            {
                if (!levelButtonList[i].islock)//未锁定的物体统一遍历
                {
                    levelButtonList[i].SetNoOpen();
                }
                if (levelButtonList[i].level == index)
                {

                    levelButtonList[i].SetOpen();
                    targetpaper.ResetPhoto(levelButtonList[i].target, levelButtonList[i].money);


                }


            }

        }
        void Update()
        {

            if (Input.GetKeyUp(KeyCode.Escape))
            {
            }
        }


    }
