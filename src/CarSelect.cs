/*
 * Shows the selectable cars as one row that slides sideways, keeps the selected car in nowIndex,
 * and leaves for other scenes through ChangeScene. nowIndex is shared by the arrow handlers,
 * BuySucceeded and OnNext, so it must still point at the car on screen when a purchase completes
 * or the player continues. OnNext stores that car's name on the Main singleton before loading
 * LevelSelect.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class CarSelect : ZallalinComponent {
	public Transform cars;
	public int nowIndex;
	public CarSelectButton[] carLists;
	public GameObject rightButton;
	public GameObject leftButton;
	public GameObject nextButton;
	public EasyFontTextMesh needMoneyText;
	public EasyFontTextMesh needRealMoneyText;
	public Transform[] carinfobar;
	public float pressTime;
	public bool menuDown;
	public Transform coinUnlockButton;
	public Transform realUnlockButton;
	public int canSelectAbleCount = 20;
	public string notice = "";

	void Start () {
	}

	void Update () {

	}

	public void DealPressTime (bool deal = false) {
	   
	}

	void Fresh () {
	}

	void UnlockCar () {
	}

	void UnlockCarRealMoney () {
	}

	public override void BuySucceeded () {
		carLists[nowIndex].UnLock();
		Fresh();
		Main.Sington().Play2DSound("CarMoto", 1f, 1f, 0.2f);
	}

	void BuyCar () {
	}

	void OnShop () {
		ChangeScene.StartChange("Shop", 1f);
	}

	void OnNext () {
		Main.Sington().nowCar = carLists[nowIndex].carName;
		ChangeScene.StartChange("LevelSelect", 1f);
	}

	void OnRight () {
		// Stops at the last car instead of wrapping; OnLeft stops the same way at index 0.
		if (nowIndex < carLists.Length-1) {
			nowIndex++;
			Fresh();
			// The row's target x is -nowIndex*8: moving to index 3 slides it to x = -24 over 0.5
			// seconds, keeping y and z.
			HOTween.To(cars, 0.5f, new TweenParms().Prop("localPosition",new Vector3(-nowIndex*8,cars.localPosition.y,cars.localPosition.z)));
		}
	}

	void OnLeft () {
		if (nowIndex >0) {
			nowIndex--;
			Fresh();
			HOTween.To(cars, 0.5f, new TweenParms().Prop("localPosition",new Vector3(-nowIndex*8,cars.localPosition.y,cars.localPosition.z)));
		}
	}

	void OnBack () {
		ChangeScene.StartChange("Cover", 1f);
	}

	public Vector3 shakeInitScale = Vector3.one * 0.8f;
	public Vector3 shakeScaleValue = Vector3.one * 0.8f;
	public float shakeDuration = 0.5f;
	public EaseType easeType;

	public void ShakeUnlockButton () {
		// Running scale tweens are killed and scales reset first, so repeated taps restart the
		// shake from shakeInitScale instead of stacking; each button then grows to shakeScaleValue
		// and yoyos back.
		HOTween.Kill(coinUnlockButton);
		HOTween.Kill(realUnlockButton);

		coinUnlockButton.localScale = shakeInitScale;
		realUnlockButton.localScale = shakeInitScale;

		HOTween.To(coinUnlockButton,shakeDuration,new TweenParms().Prop("localScale",shakeScaleValue).Loops(2,LoopType.Yoyo).Ease(easeType));
		HOTween.To(realUnlockButton,shakeDuration,new TweenParms().Prop("localScale",shakeScaleValue).Loops(2,LoopType.Yoyo).Ease(easeType));
	}
}
