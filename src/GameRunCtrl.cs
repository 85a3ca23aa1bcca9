/*
 * Awake spawns the mission and publishes single. The clock idles until StartAnimOver sets isRun,
 * then Update turns frame time into whole seconds in gametime. The iswin and isOver flags let only
 * the first of GameOver or CriminalStop act, and either one stops the clock. A win scores three
 * stars, pays coins, saves star records and unlocks the next level in one call, before the win
 * panel shows.
 */
using UnityEngine;
using GameDataEditor;
using WelbeVel.Rateme;

/// <summary>
/// Runs one mission: loads the chosen level, keeps the game time, moves the camera, and decides win
/// or loss.
/// </summary>
public class GameRunCtrl : MonoBehaviour {

	/// <summary>
	/// Set in Awake and cleared in OnDestroy only while it still points at this object, so an older
	/// instance's destroy cannot wipe a newer one.
	/// </summary>
	static GameRunCtrl single;
	public SmoothFollow mainCamera;
	public InGameUI ui;
	public PoliceCar policeCar;
	public MissionCtrl mission;
	public bool iswin;
	public int hircarTims;
	public int gametime;
	public int controlType;
	bool isRun;
	bool isOver;
	float timeCount;

	public static GameRunCtrl GetSingle()
	{
		return single;
	}

	void Awake()
	{
		single = this;
		// With nowlevel 3 this instantiates the Resources prefab "Level3" and keeps its
		// MissionCtrl.
		mission = ((GameObject)Instantiate(Resources.Load("Level" + Main.Sington().GetUserData().nowlevel))).GetComponent<MissionCtrl>();
		policeCar.carName = Main.Sington().GetUserData().nowcar;
		// The mission is made here, so the intro's skip button is wired to it here.
		ui.skipButton.onClick.AddListener(mission.Skip);
		FreshControlType();
	}

	void OnDestroy()
	{
		if (single == this) single = null;
	}

	void Update()
	{
		if (!isRun || iswin || isOver) return;
		timeCount += Time.deltaTime;
		// Subtracting 1 keeps the remainder: 0.98 plus a 0.05 frame gives 1.03, one tick, with
		// 0.03 carried.
		if (timeCount >= 1)
		{
			timeCount -= 1;
			gametime++;
			ui.SetTime(gametime);
		}
	}

	public void StartAnimOver()
	{
		isRun = true;
		timeCount = 0;
		ui.SetTime(gametime);
	}

	public void FreshControlType()
	{
		controlType = PlayerPrefs.GetInt("Ctrl", 2);
	}

	public void ChangeCameraToCriminal_High(Transform target)
	{
		mainCamera.ChangeTargetNow(target);
		mainCamera.ChangeCameraByName("High");
	}

	public void ChangeToPoliceCar_High()
	{
		ChangeCameraToCriminal_High(policeCar.transform);
	}

	public void ChangeCameraToOtherForSeconds(Transform target, float time)
	{
		mainCamera.FollowOther(target, time);
	}

	public void GameOver()
	{
		if (iswin || isOver) return;
		isOver = true;
		ui.gameOverPanel.SetActive(true);
		ui.loseinfo.Show();
	}

	/// <summary>
	/// Called by a criminal car when it stops; the mission is won once every mission car is stopped.
	/// </summary>
	public void CriminalStop()
	{
		if (iswin || isOver) return;
		// Any car not yet stopped ends the check, so an empty list wins on the first call.
		for (int i = 0; i < mission.missionList.Length; i++)
		{
			if (!mission.missionList[i].car.isStop) return;
		}
		iswin = true;
		WinMenu win = ui.winmenu;
		win.iss = new int[3];
		// Each star is 1 when the run is at or under the mission's target, e.g. hircarTims 2 with
		// bestAccidant 3 gives 1.
		win.iss[0] = hircarTims <= mission.bestAccidant ? 1 : 0;
		win.iss[1] = policeCar.GetHurt() <= mission.bestHp ? 1 : 0;
		win.iss[2] = gametime <= mission.bestTime ? 1 : 0;
		win.rewardvalue = mission.money;
		win.rewardtxt.Text = "" + mission.money;
		int level = Main.Sington().GetUserData().nowlevel;
		GDELevelDataData data = Main.Sington().GetNowLevelData(level);
		win.oldStarsGrade = data.nowStars;
		win.newStarsGrade = win.iss[0] + win.iss[1] + win.iss[2];
		// Only an improvement is paid: old 1, new 3 and StarReward 50 give 100, and nowStars never
		// drops.
		if (win.newStarsGrade > win.oldStarsGrade)
		{
			win.starsRewardValue = (win.newStarsGrade - win.oldStarsGrade) * data.StarReward;
			win.starGradeCounttxt.Text = "" + (win.newStarsGrade - win.oldStarsGrade);
			win.starGradeRatiotxt.Text = "" + data.StarReward;
			win.starGradeTotalBonustxt.Text = "" + win.starsRewardValue;
			data.nowStars = win.newStarsGrade;
		}
		Main.Sington().ChangeCoin(mission.money + (int)win.starsRewardValue);
		// OR keeps a star flag from an earlier run even when this run misses it.
		data.star1 |= win.iss[0] == 1;
		data.star2 |= win.iss[1] == 1;
		data.star3 |= win.iss[2] == 1;
		for (int k = 0; k < 3; k++)
		{
			if (win.iss[k] == 1) PlayerPrefs.SetInt("Level" + level + "Star" + (k + 1), 1);
		}
		// The unlock is saved on every win; the record for level + 1 can be null, hence the check
		// below.
		PlayerPrefs.SetInt("Level" + (level + 1), 1);
		GDELevelDataData next = Main.Sington().GetNowLevelData(level + 1);
		if (next != null) next.isunlcok = true;
		ui.winPanel.SetActive(true);
		win.ShowInfo();
		if (RatemeLevelHandler.UnSafeInstance) RatemeLevelHandler.UnSafeInstance.CompleteLevel("Level" + level);
	}

	/// <summary>
	/// The win and lose panels' way back to the garage.
	/// </summary>
	public void BackToGarage()
	{
		leaveGameLoading.LeaveGame("Garage");
	}
}
