/*
 * Sells two VIP packs through a billing request. On success, pack 1 adds the vips[0] oil, boost
 * and EMP counts to user data. Pack 2 sets the "VIP2" pref, shows weaponMask and posts
 * "FreshNumberState".
 */
using UnityEngine;
using DarkTonic.MasterAudio;
[System.Serializable]
public class VIPData
{
	

	public int oilNumber=10;
	public int boostNumber=10;
	public int EMPNumber=10;


}

public class VIPbuyButton : ZallalinComponent
{
	public VIPData[] vips;
	public GameObject weaponMask;
	int buyVIP;
	public void Start ()
	{
		FreshState();
	}

	public void FreshState()
	{
		if( PlayerPrefs.GetInt("VIP2",0) == 1 )
		{
			weaponMask.SetActive(true);
		}
		else
		{
			weaponMask.SetActive(false);
		}
	}
	public void OnBuy(int vip)
	{
		buyVIP = vip;
		ZallalinSDK.Instance().BillItem(this, "vip" + vip);
	}

	public override void BuySucceeded()
	{
		// buyVIP holds the last value passed to OnBuy, so any value other than 1 is treated as
		// pack 2.
		if( buyVIP == 1 )
		{
			VIP1BuySucceed();
		}
		else
		{
			VIP2BuySucceed();
		}
	}

	public void VIP1BuySucceed()
	{
		Main.Sington().GetUserData().oil+=vips[0].oilNumber;
		Main.Sington().GetUserData().boost+=vips[0].boostNumber;
		Main.Sington().GetUserData().EMP+=vips[0].EMPNumber;
		MasterAudio.PlaySound("Buy");
	}

	public void VIP2BuySucceed()
	{
		MasterAudio.PlaySound("Buy");
		PlayerPrefs.SetInt("VIP2",1);
		FreshState();
		NotificationCenter.DefaultCenter.PostNotification(this,"FreshNumberState");
	}
	
}
