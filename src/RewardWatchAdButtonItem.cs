/*
 * Matches RewardWatchAdButton's ad-readiness polling and click/completion routing, except the
 * per-button callbacks receive a RewardWatchAdButtonItem. Readiness is polled from ZallalinSDK
 * each frame. Visuals refresh only when it differs from preAdStateFalg, which SetAdState records.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class RewardWatchAdButtonItem : ZallalinComponent {
	public bool adStateFlag;
	public Text adStateAvailableText;
	public Text adStateNoAvailableText;
	public Image adStateImage;
	public Sprite availableSprite;
	public Sprite noAvailableSprite;
	public Action availableAction;
	public Action noAvailableAction;
	public Action finishWatchAdAction;
	public Action<RewardWatchAdButtonItem> availableActionButton;
	public Action<RewardWatchAdButtonItem> noAvailableActionButton;
	public Action<RewardWatchAdButtonItem> finishWatchAdActionButton;
	/// <summary>
	/// Starts true, but Awake's SetAdState replaces it with the serialized adStateFlag before the
	/// first poll.
	/// </summary>
	public bool preAdStateFalg = true;
	public bool showNoVailableAdDialog = true;
	// Use this for initialization
	void Awake () {
		SetAdState ();
	}
	
	// Update is called once per frame
	void Update () {
		adStateFlag = ZallalinSDK.Instance ().IsRewardUnityVideoAdReady ();
		// Comparing with the last shown state keeps SetAdState from running every frame.
		if (preAdStateFalg != adStateFlag) {
			SetAdState ();
		}
	}

	[ContextMenu("SetAdState")]
	public void SetAdState()
	{
		if (adStateNoAvailableText != null) {
			adStateNoAvailableText.gameObject.SetActive (!adStateFlag);
		} 


		if (adStateAvailableText != null) {
			adStateAvailableText.gameObject.SetActive (adStateFlag);
		} 

		// The image swaps between the two sprites; the texts are toggled as opposites.
		if (adStateImage != null) {
			if (adStateFlag) {
				adStateImage.sprite = availableSprite;
			} else {
				adStateImage.sprite = noAvailableSprite;
			}
		} 
		preAdStateFalg = adStateFlag;
	}

	public void OnClickWatchVideo()
	{
		// Reads the flag set by the last Update, so a click in the same frame as a readiness
		// change uses the previous value.
		if (adStateFlag) {
			if (availableAction != null) {
				availableAction ();
			}
			if (availableActionButton != null) {
				availableActionButton(this);
			}
		} else {
			if (noAvailableAction != null) {
				noAvailableAction ();
			}
			if (noAvailableActionButton != null) {
				noAvailableActionButton(this);
			}
			// Only OnClickNoAvailableVideo depends on this flag; the unavailable callbacks above
			// always run.
			if (showNoVailableAdDialog) {
				OnClickNoAvailableVideo ();
			}
		}
	}

	public void OnClickNoAvailableVideo()
	{

	}

	public override void OnUnityVideoAdCompleted ()
	{
		if (finishWatchAdAction != null) {
			finishWatchAdAction ();
		}
		if (finishWatchAdActionButton != null) {
			finishWatchAdActionButton(this);
		}
	}
}
