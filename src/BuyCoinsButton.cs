/*
 * Shop button for an in-app purchase. ClickBuy asks ZallalinSDK to bill the item under key, and
 * the SDK later calls back BuySucceeded. On success the button adds addCoins to the user's money
 * through Main, and if removeAd is set it also closes the interstitial and banner ads.
 */
using UnityEngine;

public class BuyCoinsButton : ZallalinComponent
{

    public tk2dTextMesh needmoneytxt;
    public tk2dTextMesh addCoinstxt;
    public float needmoney;
    public int addCoins;
    public string key;
    public bool removeAd;
    public void ClickBuy()
    {
        ZallalinSDK.Instance().BillItem(this, key);
    }
    public override void BuySucceeded()
    {
        Buy();
        Debug.Log("BuyOK");
        // The ad shutdown runs only after a confirmed purchase, and only for buttons that have
        // removeAd ticked.
        if (removeAd)
        {
            ZallalinSDK.Instance().CloseAdMobeInterstitialAllTheTime();
            ZallalinSDK.Instance().CloseAdMobeBannerAllTheTime();
        }
    }	// Use this for initialization
	void Start () {
        // With needmoney 1.99 the label reads "$1.99". Commit pushes each text change to the tk2d
        // mesh.
        needmoneytxt.text = "$"+needmoney.ToString();
        addCoinstxt.text = "" + addCoins;
        needmoneytxt.Commit();
        addCoinstxt.Commit();
	}

    private void Buy()
    {
        Main.Sington().Play2DSound("Buy", 1, 1);
        Main.Sington().ChangeCoin(addCoins);
    }
}
