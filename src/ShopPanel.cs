/*
 * Shop widget with a cash tab and an item tab. Awake selects the cash tab and wires the two tab
 * buttons. Start fills the cash buttons from Shop-schema game data whose keys contain "cash", and
 * fills the weapon buttons from the weapons array. searchItems refills both button arrays from the
 * panels' children through the context menu.
 */
using System;
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;
using eeGames.Widget;
using Holoville.HOTween;

/// <summary>
/// Icon, price and unit count for one weapon offer. FreshDate copies it into the WeaponBuyButton at
/// the same index.
/// </summary>
[Serializable]
public class weaponData
{
    public Sprite weaponIcon;
    public int price ;
    public int number;
}
public class ShopPanel : Widget
{
    public BuyCashButton[] cashButton;
    public Sprite[] cashIcon;
    public weaponData[] weapons;
    public WeaponBuyButton[] weaponButtons;
    public ThreeStateButton cashButtonClick;
    public ThreeStateButton ItemButtonClick;
    public GameObject cashPanel;
    public GameObject itemPanel;
    // Awake is called when the script instance is being loaded.

    protected override void Awake()
    {
        OnCashButtonClick();//默认开启cash界面
	    cashButtonClick._button.onClick.AddListener(OnCashButtonClick);
	    ItemButtonClick._button.onClick.AddListener(OnItenButtonClick);
    }

    public void Start()
    {
        FreshDate();
    }

    void OnDestroy()
    {
        DestroyWidget();
    }

    public void FreshDate()
    {
        List<GDEShopData> shopDatas = new List<GDEShopData>();
        List<string> keys = Main.Sington().GetKeysBySchema(GDESchemaKeys.Shop);
        foreach (string key in keys)
        {
            GDEShopData data;
            Main.Sington().GetGameDate().TryGetCustom(key, out data);
            // Only cash entries are kept, in the order the keys are returned. cashButton[i] takes
            // the i-th kept entry, so there must be at least as many cash entries as cash buttons.
            if (key.Contains("cash"))
            {
                shopDatas.Add(data);
            }
        }

        for (int i = 0; i < cashButton.Length; i++)
        {
            cashButton[i].SetDate(shopDatas[i]);
            cashButton[i].GetComponent<Image>().sprite = cashIcon[i];
            cashButton[i].GetComponent<Image>().SetNativeSize();
        }
        // weapons is indexed in step with weaponButtons and needs at least as many entries.
        for (int i = 0; i < weaponButtons.Length; i++)
        {
            weaponButtons[i].iconImage.sprite = weapons[i].weaponIcon;
            weaponButtons[i].iconImage.SetNativeSize();
            weaponButtons[i].price = weapons[i].price;
            weaponButtons[i].number = weapons[i].number;
            
        }
    }

    public void OnCashButtonClick()
    {
        cashButtonClick.SetChoosed(true);
        ItemButtonClick.SetChoosed(false);
        cashPanel.SetActive(true);
        itemPanel.SetActive(false);
    }

    public void OnItenButtonClick()
    {
        cashButtonClick.SetChoosed(false);
        ItemButtonClick.SetChoosed(true);
        cashPanel.SetActive(false);
        itemPanel.SetActive(true);
    }

    public void OnShopOpen()
    {
        // Hides the "ShopButtons" tween group while the shop is open; OnShopClose shows it again.
        eeGames.Widget.UITween.HideTween("ShopButtons");
    }
	public void OnShopClose()
	{
		eeGames.Widget.UITween.ShowTween("ShopButtons");
	}

    [ContextMenu("searchItems")]
    public void searchItems()
    {
        cashButton = cashPanel.GetComponentsInChildren<BuyCashButton>();
        weaponButtons = itemPanel.GetComponentsInChildren<WeaponBuyButton>();
    }
}
