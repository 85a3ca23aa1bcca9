/*
 * Unity behaviour whose button handlers open outside pages or a store search and log analytics
 * events, and whose start dims the remove-ads sprite.
 */
using UnityEngine;

public class GameLinks : MonoBehaviour {

	public tk2dSprite removeAdsSprite;
	public bool isRemoveAds;

	void Start(){
#pragma warning disable
		// Dims the sprite only when this is the remove-ads button, the SDK interstitial flag is
		// false, and a sprite is assigned.
		if(isRemoveAds && !ZallalinSDK.Instance().isAdmobInterstitialOpen && removeAdsSprite != null){
			removeAdsSprite.color = new Color(0.5f , 0.5f , 0.5f ,1);
		}
#pragma warning restore
	}

	public void FaceBookButton(){
		Application.OpenURL("https://www.facebook.com/SampleStudio");
	}

	public void TwitterButton(){
		Application.OpenURL("https://twitter.com/samplestudio");
	}

	public void MoreGameButton(){
		Application.OpenURL ("market://search?q=pub:SampleStudio");
		GoogleAnalytics.Client.SendEventHit ("Moregames", Application.loadedLevelName, string.Empty, 0);
	}
	
	public void RemoveAdButton(){
		// Resets time scale and goes to Shop only when that flag is set; the event is logged
		// either way.
		if(ZallalinSDK.Instance().isAdmobInterstitialOpen){
			TimeManager.scale = 1;
			ChangeScene.StartChange("Shop", 2f);
		}
		GoogleAnalytics.Client.SendEventHit ("RemoveAds", Application.loadedLevelName, string.Empty, 0);
	}

}
