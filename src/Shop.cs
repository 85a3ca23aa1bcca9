/*
 * Shop scene controller that opens on the coins tab unless showItemFirst was set. It then clears
 * the flag, so the next visit shows coins again.
 */
using UnityEngine;
using Holoville.HOTween;

public class Shop : MonoBehaviour
{
   
    private void OnHome()
    {
		ChangeScene.StartChange("Cover",1);
    }
//判断是否显示商城物品
	public static bool showItemFirst=false;
    private void OnBack()
    {
	// Returns to whichever scene ChangeScene recorded as the last one.
	ChangeScene.StartChange(ChangeScene.lastSceneName,3);
    }
	// Use this for initialization
	public void Start ()
	{
		if( showItemFirst )
		{
			ShowItems();
		}
		else
		{
			ShowCoins();
		}
		showItemFirst = false;
	}

	void OnMoreGame()
	{

	}

	public void ShowCoins()
	{
		UITweenCtrl.SingTon().Show("Coins");
		UITweenCtrl.SingTon().Hide("Items");
	}

	public void ShowItems()
	{
		UITweenCtrl.SingTon().Hide("Coins");
		UITweenCtrl.SingTon().Show("Items");
	}

	
	
}
