using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;

/// <summary>
/// One cash pack in the shop: shows its price and coins and buys it through billing.
/// </summary>
public class BuyCashButton : ZallalinComponent
{
    public Text priceText;
    public Text coinsText;
    GDEShopData data;

    void Start()
    {
        GetComponent<Button>().onClick.AddListener(OnBuy);
    }

    public void SetDate(GDEShopData shopData)
    {
        data = shopData;
        priceText.text = data.usd;
        coinsText.text = "" + data.money;
    }

    public void OnBuy()
    {
        ZallalinSDK.Instance().BillItem(this, data.paykey);
    }

    public override void BuySucceeded()
    {
        Main.Sington().ChangeCoin(data.money);
        DarkTonic.MasterAudio.MasterAudio.PlaySound("Buy");
    }
}
