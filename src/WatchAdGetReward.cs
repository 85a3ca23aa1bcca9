using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Video button beside a shown reward: a watched video doubles it through RewardResponses.
/// </summary>
public class WatchAdGetReward : ZallalinComponent {

	public Button watchAdButton;

	void Start()
	{
		watchAdButton.onClick.AddListener(OnWatchAd);
	}

	public void OnWatchAd()
	{
		ZallalinSDK.Instance().WatchRewardUnityVideoAd(this);
	}

	public override void OnUnityVideoAdCompleted()
	{
		GetComponent<RewardResponses>().CoinRewardWithAnim();
	}
}
