/*
 * Buys a pack of number units of one consumable for price coins. Start writes both values into the
 * texts and hooks the button. OnCashBuy deducts the coins and adds the units to user data. If
 * coins are short, it shows a prompt whose "GoShop" action opens the shop widget on its cash tab.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class WeaponBuyButton : MonoBehaviour
{
	public enum weaponType
	{
		oil,
		boost,
		EMP
		
	}
	public Image iconImage;
	public Text priceText;
	public Text numberText;
	public Button cashBuyButton;


	public int number=3;
	
	public int price=2000;
	
	public weaponType _weaponType=weaponType.oil;
	// Use this for initialization
	void Start ()
	{
		priceText.text=""+price;
		numberText.text=""+number;
		cashBuyButton.onClick.AddListener(OnCashBuy);
	}

	public void OnCashBuy()
	{
		// An equal balance is enough: with money 2000 and price 2000, the balance drops to 0 and
		// the purchase goes through.
		if( Main.Sington().GetUserData().money >= price )
		{
				Main.Sington().GetUserData().money-=price;
				BuySucceed();
		}
		else
		{
			InfoWindowsCtrl.AddInfo(gameObject,"Not enough coins!\nDo you want to buy some?","GoShop");
			
		}
	}

	void GoShop()
	{
		eeGames.Widget.WidgetManager.Instance.Push(eeGames.Widget.WidgetName.ShopPanle);
		ShopPanel panel=eeGames.Widget.WidgetManager.Instance.GetWidget(eeGames.Widget.WidgetName.ShopPanle) as ShopPanel ;
		panel.OnCashButtonClick();

	}

	public void BuySucceed()
	{
		// Only the counter for this button's type is raised. For example, number 3 on an EMP
		// button adds 3 to EMP. The purchase sound then plays for every type.
		if( _weaponType==weaponType.oil )
		{
			Debug.Log(" if (_weaponType==weaponType .oil )");
			Debug.Log (" Main.Sington().GetUserData().oil :" + Main.Sington().GetUserData().oil);
			Debug.Log ("number :" + number);
			Main.Sington().GetUserData().oil+=number;
		}
		else
		if( _weaponType == weaponType.boost )
		{
			Main.Sington().GetUserData().boost+=number;
		}
		else
		if(_weaponType == weaponType.EMP )
		{
			Main.Sington().GetUserData().EMP+=number;
		}
				
		DarkTonic.MasterAudio.MasterAudio.PlaySound("Buy");
	}
}
