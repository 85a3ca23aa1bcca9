/*
 * Sets up a mission level and plays its intro. Init spawns each criminal car from missionList and
 * the police car. It then shows each criminal in turn with a camera shot and info card, stepping
 * every five seconds through Next. When index reaches the list length, Next hands control to the
 * player, restores the panels, may show an item tip and posts StartCheck. Skip jumps straight to
 * that step.
 */
using UnityEngine;

public class MissionCtrl : MonoBehaviour {

	public float smallway;
	public MissionData[] missionList;
	public int index = 0;
	public int bestTime = 100;
	public int bestAccidant = 20;
	public float bestHp = 0.7f;
	public int policeCarPositionIndex = 10;
	public int money = 1000;
	public int maxCar = 10;
	public float chance = 0.1f;

	void Start()
	{
	}

	public void Init()
	{
		for (int i=0; i<missionList.Length;i++)
		{
			missionList[i].car = TrafficTest.single.CreatCriminal(missionList[i].positionID, missionList[i].addcar);
			missionList[i].car.ReSetHp(missionList[i].hp);
			// A MaxSpeed of 100 leaves the AI car's maxSpeed unchanged; any other value overrides
			// it.
			if(missionList[i].MaxSpeed != 100)
			{
				missionList[i].car.GetComponent<SmartAICar2_3>().maxSpeed = missionList[i].MaxSpeed;
			}
		}

		TrafficTest.single.maxCars = maxCar;
		TrafficTest.single.chance = chance;
		TrafficTest.single.smallway = smallway;
		TrafficTest.single.CreatPoliceCar(policeCarPositionIndex);
		GameRunCtrl.GetSingle().mainCamera.gameObject.SetActive(true);

		if(missionList.Length > 0)
		{
			GameRunCtrl.GetSingle().ChangeCameraToCriminal_High(missionList[index].car.transform);
			GameRunCtrl.GetSingle().ui.card.Show(missionList[index].RetrunInfo(),missionList[index].photoname);
			// The in-game and pause panels are hidden by zero scale during the intro and restored
			// in the final Next.
			GameRunCtrl.GetSingle().ui.InGamePanel.transform.localScale = Vector3.zero;
			GameRunCtrl.GetSingle().ui.pausePanel.transform.localScale = Vector3.zero;
			// index now points at the next criminal; with one mission, Next goes straight to the
			// final step.
			index ++;

			Invoke("Next",5);
		}
		if(missionList.Length>1)
		{
			Main.Sington().Play2DSound("policetalk2",1,1,1,0);
		}
		else
		{
			Main.Sington().Play2DSound("policetalk1",1,1,1,0);
		}
	}

	void Next()
	{
		if(index != missionList.Length)
		{
			GameRunCtrl.GetSingle().ChangeCameraToCriminal_High(missionList[index].car.transform);
			GameRunCtrl.GetSingle().ui.card.Show(missionList[index].RetrunInfo(),missionList[index].photoname);
			index ++;
			Invoke("Next",5);
		}
		else
		{
			GameRunCtrl.GetSingle().policeCar.SetDamageFlag(true);
			GameRunCtrl.GetSingle().ChangeToPoliceCar_High();
			GameRunCtrl.GetSingle().ui.card.Hide();
			GameRunCtrl.GetSingle().gametime = 0;

			GameRunCtrl.GetSingle().ui.InGamePanel.transform.localScale = Vector3.one;
			GameRunCtrl.GetSingle().ui.pausePanel.transform.localScale = Vector3.one;
			GameRunCtrl.GetSingle().StartAnimOver();

			// A tip shows when the level's item (boost on level 1, oil on 2, EMP on 3) has a count
			// of zero or more.
			bool flag_boost = Main.Sington().GetUserData().nowlevel == 1 && Main.Sington().GetUserData().boost >= 0;
			bool flag_oil = Main.Sington().GetUserData().nowlevel == 2 && Main.Sington().GetUserData().oil >= 0;
			bool flag_emp = Main.Sington().GetUserData().nowlevel == 3 && Main.Sington().GetUserData().EMP >= 0;
			if(flag_boost || flag_oil || flag_emp)
			{
				ButtonTip tip = FindObjectOfType<ButtonTip>();
				if(tip)
				{
					tip.ShowTip(tip.delayTime);
				}
			}

			NotificationCenter.DefaultCenter.PostNotification(this,"StartCheck");
		}
	}

	public void Skip()
	{
		CancelInvoke("Next");
		index = missionList.Length;
		Next();
	}	
}
