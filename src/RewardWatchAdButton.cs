/*
 * Keeps a watch-ad button's text and sprite in step with whether a rewarded video is ready, and
 * routes clicks and ad completion to assignable callbacks. Update polls ZallalinSDK every frame
 * but calls SetAdState only when readiness differs from preAdStateFalg. SetAdState then records
 * the shown state, so visuals refresh once per change rather than every frame. OnClickWatchVideo
 * picks the available or unavailable callbacks from the last polled flag, and the
 * OnUnityVideoAdCompleted override fires the finish callbacks.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class RewardWatchAdButton : ZallalinComponent {
    public bool adStateFlag;
    public Text adStateAvailableText;
    public Text adStateNoAvailableText;
    public Image adStateImage;
    public Sprite availableSprite;
    public Sprite noAvailableSprite;
    public Action availableAction;
    public Action noAvailableAction;
    public Action finishWatchAdAction;
    /// <summary>
    /// These variants receive this button, so one handler can tell which button triggered it; each
    /// plain Action runs before its button variant.
    /// </summary>
    public Action<RewardWatchAdButton> availableActionButton;
    public Action<RewardWatchAdButton> noAvailableActionButton;
    public Action<RewardWatchAdButton> finishWatchAdActionButton;
    /// <summary>
    /// Awake's SetAdState overwrites this with the serialized adStateFlag, so the first Update
    /// refreshes only if the SDK reports something different.
    /// </summary>
    public bool preAdStateFalg = true;
    public bool showNoVailableAdDialog = true;
    // Use this for initialization
    void Awake()
    {
        SetAdState();
    }

    // Update is called once per frame
    void Update()
    {
        adStateFlag = ZallalinSDK.Instance().IsRewardUnityVideoAdReady();
        if (preAdStateFalg != adStateFlag)
        {
            SetAdState();
        }
    }

    [ContextMenu("SetAdState")]
    public void SetAdState()
    {
        // Every visual is optional; unassigned ones are skipped.
        if (adStateNoAvailableText != null)
        {
            adStateNoAvailableText.gameObject.SetActive(!adStateFlag);
        }


        if (adStateAvailableText != null)
        {
            adStateAvailableText.gameObject.SetActive(adStateFlag);
        }

        if (adStateImage != null)
        {
            if (adStateFlag)
            {
                adStateImage.sprite = availableSprite;
            }
            else
            {
                adStateImage.sprite = noAvailableSprite;
            }
        }
        preAdStateFalg = adStateFlag;
    }

    public void OnClickWatchVideo()
    {
        // Uses the flag from the latest Update poll, not a fresh SDK query.
        if (adStateFlag)
        {
            if (availableAction != null)
            {
                availableAction();
            }
            if (availableActionButton != null)
            {
                availableActionButton(this);
            }
        }
        else
        {
            if (noAvailableAction != null)
            {
                noAvailableAction();
            }
            if (noAvailableActionButton != null)
            {
                noAvailableActionButton(this);
            }
            // The unavailable callbacks run regardless; this flag only gates the call to
            // OnClickNoAvailableVideo.
            if (showNoVailableAdDialog)
            {
                OnClickNoAvailableVideo();
            }
        }
    }

    public void OnClickNoAvailableVideo()
    {

    }

    /// <summary>
    /// Each finish callback runs only if assigned, the plain Action first.
    /// </summary>
    public override void OnUnityVideoAdCompleted()
    {
        if (finishWatchAdAction != null)
        {
            finishWatchAdAction();
        }
        if (finishWatchAdActionButton != null)
        {
            finishWatchAdActionButton(this);
        }
    }
}
