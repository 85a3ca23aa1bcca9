// Stand-in for the Zallalin ad and billing SDK: billing answers unpaid unless a test sets testPaid; the rewarded video completes at once.
using UnityEngine;

public class ZallalinSDK
{
    const string AdsRemovedKey = "Zallalin_adsRemoved";
    static ZallalinSDK instance;
    public bool isAdmobInterstitialOpen = PlayerPrefs.GetInt(AdsRemovedKey, 0) == 0;
    public bool testPaid;
    public bool videoReady = true;

    static ZallalinSDK()
    {
        Engine.OnReset += () => instance = null;
    }

    public static ZallalinSDK Instance()
    {
        if (instance == null)
        {
            instance = new ZallalinSDK();
        }
        return instance;
    }

    public void BillItem(ZallalinComponent caller, string key)
    {
        if (!testPaid)
        {
            Debug.Log("[billing] " + key + " unpaid");
            return;
        }
        Debug.Log("[billing] " + key + " paid");
        caller.BuySucceeded();
    }

    public bool IsRewardUnityVideoAdReady()
    {
        return videoReady;
    }

    public void WatchRewardUnityVideoAd(ZallalinComponent caller)
    {
        Debug.Log("[ad] video");
        caller.OnUnityVideoAdCompleted();
    }

    public void CloseAdMobeInterstitialAllTheTime()
    {
        isAdmobInterstitialOpen = false;
        PlayerPrefs.SetInt(AdsRemovedKey, 1);
        Debug.Log("[ad] interstitial closed for good");
    }

    public void CloseAdMobeBannerAllTheTime()
    {
        Debug.Log("[ad] banner closed for good");
    }
}

public class ZallalinComponent : MonoBehaviour
{
    public virtual void BuySucceeded()
    {
    }

    public virtual void OnUnityVideoAdCompleted()
    {
    }
}
