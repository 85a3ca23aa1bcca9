/*
 * Credits money rewards and animates them on screen. CoinReward adds a fixed coin amount through
 * Main.Sington().SpendCash, delayed by the cash tween when its objects are assigned.
 * CoinRewardWithAnim reads the reward from TargetText and adds it to the user's money. After
 * MoneyImage's tween it counts TargetText and TargetTotalText up with the DoAnim coroutine and
 * doubles the multiplier shown in TargetMultiText.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using eeGames.Widget;
using DarkTonic.MasterAudio;
public class RewardResponses : MonoBehaviour {

	public int cash = 0;

	public GameObject cashAnim;
	public Text cashAnimText;
	public GameObject MoneyImage;

	public Text TargetText;
	public Text TargetTotalText;
	public Text TargetMultiText;
	public Text FlyText;
	void Start()
	{
		if (this.MoneyImage != null) {
			MoneyImage.SetActive(false);
		}
		if (this.cashAnim != null) {
			cashAnim.SetActive (false);
		}

	}

	/// <summary>
	/// With both animation references set, the Buy sound and the cash change wait for the tween's
	/// showTime; otherwise both happen at once.
	/// </summary>
	public void CoinReward(int coin)
	{
		if(this.cashAnimText!=null&&this.cashAnim!=null)
		{
			cashAnimText.text = "+"+coin.ToString();
			cashAnim.SetActive(true);
			cashAnim.GetComponent<UITween> ().HideAllThisName ();
			cashAnim.GetComponent<UITween>().ShowAllThisName();
			DOVirtual.DelayedCall(cashAnim.GetComponent<UITween>().showTime, ()=>{
				DarkTonic.MasterAudio.MasterAudio.PlaySound("Buy");

				Main.Sington().SpendCash(-coin);
			});


		}
		else{
			Main.Sington().SpendCash(-coin);
			DarkTonic.MasterAudio.MasterAudio.PlaySound("Buy");

		}
	}
	public void CoinRewardWithAnim(float pesent = 1)
	{
		// TargetText must hold a one-character prefix followed by an integer, e.g. "+50" becomes
		// "50". A non-numeric rest makes int.Parse throw.
		TargetText.text = TargetText.text.Remove (0, 1);

		int reward = int.Parse(this.TargetText.text.ToString());
		// Only the parsed base reward is added to money, immediately and whether or not MoneyImage
		// is set.
		Main.Sington ().GetUserData ().money += reward;
		if(FlyText!=null)
		{
			FlyText.text = "+" +TargetText.text;
		}
		// The sounds, the counting and the multiplier update all run only when MoneyImage is
		// assigned.
		if(this.MoneyImage!=null)
		{
			MoneyImage.SetActive (true);
			MoneyImage.GetComponent<UITween> ().HideAllThisName ();
			MoneyImage.GetComponent<UITween>().ShowAllThisName();
			DOVirtual.DelayedCall(MoneyImage.GetComponent<UITween>().showTime, ()=>{
				DarkTonic.MasterAudio.MasterAudio.PlaySound("Buy");
				if (this.TargetText != null) {
					DarkTonic.MasterAudio.MasterAudio.PlaySound("GetReward");

					// TimeManager.scale is saved, forced to 1 for the count-up, and restored in
					// the callback.
					float _timeScale = TimeManager.scale;
					TimeManager.scale = 1;
					TimeManager.scale = 1;
					// With reward 50 and pesent 1 this counts 50 to 100 over 2 seconds, then
					// writes "+100" and hides the watch-ad button.
					StartCoroutine(this.DoAnim(this.TargetText, reward, (int)(reward + reward * pesent), 2f, ()=>{
						TimeManager.scale = _timeScale;
						TimeManager.scale = _timeScale;
						this.transform.GetComponent<WatchAdGetReward>().watchAdButton.gameObject.SetActive(false);
						this.TargetText.text = "+"+((int)(reward+reward*pesent)).ToString();
					}));

				}

				if (this.TargetTotalText != null) {
					int Targettotal = int.Parse(this.TargetTotalText.text.ToString());
					// The total counts from its current value by reward*pesent, e.g. 200 to 250
					// with reward 50 and pesent 1.
					StartCoroutine(this.DoAnim(this.TargetTotalText, Targettotal, (int)(Targettotal + reward * pesent) , 1f, ()=>{
						this.transform.GetComponent<WatchAdGetReward>().watchAdButton.gameObject.SetActive(false);
					}));

				}

				if(this.TargetMultiText!=null)
				{
					// "x2" loses its first character, is doubled and becomes "x4".
					int targetMulti =  int.Parse(this.TargetMultiText.text.Remove(0, 1));
					int targetMultiResult = 2 * targetMulti;
					this.TargetMultiText.text = "x"+targetMultiResult.ToString();
				}
			});
		}
	}



	/// <summary>
	/// Interpolates linearly each frame using Time.deltaTime and truncates to int, e.g. 50 to 100
	/// over 2 s shows 75 at 1 s. The last frame can overshoot, so the loop ends by writing to
	/// exactly.
	/// </summary>
	public IEnumerator DoAnim(Text numberText, int from ,int to,float time = 2,System.Action callback = null){

		float timer = 0;
		while(timer <= time ){
			timer+=UnityEngine.Time.deltaTime;
			numberText.text = ((int)(from+(timer/time)*(to-from))).ToString();
			yield return null;
		}
		numberText.text = to.ToString();
		if (callback != null) {
			callback ();
		}
	}

}
