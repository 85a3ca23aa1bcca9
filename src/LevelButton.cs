/*
 * Builds a level-select entry: reads the reward money and first mission photo name from the
 * Resources prefab Level<n>, shows the level as two digits, greys stars not earned in PlayerPrefs,
 * and locks the entry when its Level<n> key is 0.
 */
using UnityEngine;

public class LevelButton : MonoBehaviour {
    public int level = 1;
	public int money = 1000;
    public string target = "c0";

	public MailAnimator noOpen;
	public MailAnimator open;
	public Transform lockObj;
	public tk2dSprite[] stars;
	public tk2dTextMesh leveltxt;
	public bool islock = false;

	// Use this for initialization
	void Start () {
        MissionCtrl script = ((GameObject)Resources.Load("Level" + level.ToString())).GetComponent<MissionCtrl>();
		money = script.money;
		target = script.missionList[0].photoname;
		// Level 1 is written as unlocked every time, so its button never locks.
		PlayerPrefs.SetInt("Level" + 1, 1);
		leveltxt.text = level.ToString("00");
		leveltxt.Commit();
		// Keys follow Level<n>Star<k>, e.g. Level3Star2; 0 means not earned.
		if (PlayerPrefs.GetInt("Level" + level + "Star1", 0) == 0) {
			stars[0].color = new Color(0.5f, 0.5f, 0.5f, 1f);
		}
		if (PlayerPrefs.GetInt("Level" + level + "Star2", 0) == 0) {
			stars[1].color = new Color(0.5f, 0.5f, 0.5f, 1f);
		}
		if (PlayerPrefs.GetInt("Level" + level + "Star3", 0) == 0) {
			stars[2].color = new Color(0.5f, 0.5f, 0.5f, 1f);
		}
		// SetNoOpen runs first and SetLock then overrides it, hiding the stars at zero scale and
		// showing the lock.
		SetNoOpen();
		if (PlayerPrefs.GetInt("Level" + level, 0) == 0) {
			SetLock();
		}
	}

	void Update () {
	}
	
	public void SetLock () {
		stars[0].scale = Vector3.zero;
		stars[1].scale = Vector3.zero;
		stars[2].scale = Vector3.zero;
		lockObj.localScale = Vector3.one;
		noOpen.Show();
		open.Hide();
		// In the debug version islock is left as it was, though the lock visuals still show.
		if (!Main.Sington().DebugVersion) islock = true;

	}

	public void SetNoOpen () {
		stars[0].scale = Vector3.one*0.57f;
		stars[1].scale = Vector3.one*0.57f;
		stars[2].scale = Vector3.one*0.57f;
		lockObj.localScale = Vector3.zero;
		noOpen.Show();
		open.Hide();
	}

	public void SetOpen () {
		stars[0].scale = Vector3.one*0.57f;
		stars[1].scale = Vector3.one*0.57f;
		stars[2].scale = Vector3.one*0.57f;
		lockObj.localScale = Vector3.zero;
		noOpen.Hide();
		open.Show();
	}
}
