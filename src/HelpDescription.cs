/*
 * Plays a reveal animation: maskers slide across their segments over normalLoadingTime seconds
 * while a cursor blinks and a keyboard sound loops, then the object disables and destroys itself.
 * The static showTime counts loads across all instances, so with onlyOneTimeInCover a later
 * instance skips straight to Finish.
 */
using UnityEngine;
using Holoville.HOTween;

public class HelpDescription : MonoBehaviour {
	public Transform cursor;
	public tk2dSprite cursorSprite;
	public Color initColor;
	public Color showColor;
	public float tweenShowTime = 0.5f;
	public AudioSource keyboardSoundEffect;
	public Transform[] maskers;
	public Vector2[] maskerLocalPositionLimit;
	public float processPercent = 0f;
	public bool completeFlag = false;
	public float delayDestroyTime = 0f;
	public float normalLoadingTime = 1f;
	public bool onlyOneTimeInCover = true;
	public static int showTime = 0;

	public void LoadDescription () {
		showTime ++;
		transform.localScale = Vector3.one;
		processPercent = 0f;
		completeFlag = false;
		cursorSprite.color = initColor;
		HOTween.To(cursorSprite,tweenShowTime, new TweenParms().Prop("color", showColor).UpdateType(UpdateType.Update).Loops( -1, LoopType.Yoyo));
		keyboardSoundEffect.mute = !Main.Sington().isSoundOn;
		keyboardSoundEffect.volume = 1f;
		keyboardSoundEffect.loop = true;
		keyboardSoundEffect.Play();
	}

	// Use this for initialization
	void Start () {
		if (onlyOneTimeInCover && showTime > 0) {
			Skip();
		} else {
			LoadDescription();
		}
	}

	// Update is called once per frame
	void Update () {
		if (completeFlag) {
			Finish();
			return;
		} else {
			// With normalLoadingTime 2 the percent grows by half of deltaTime each frame and
			// reaches 1 after about two seconds.
			processPercent += 1f/normalLoadingTime * Time.deltaTime;
			if (processPercent >= 1f) {
				OperationComplete();
			}

			FreshPosition(processPercent);
		}
	}

	void OperationComplete () {
		processPercent = 1f;
		if (completeFlag) return;
		completeFlag = true;
	}

	/// <summary>
	/// Treats each limit (x, y) as one segment laid end to end and fills them in order. Example:
	/// limits (0,4) and (0,6) at 0.5 give total 10 and length 5; the first masker goes to 4,
	/// leaving 1, and the second goes to 1 with the cursor.
	/// </summary>
	void FreshPosition (float percentValue) {
		float totalLength = 0f;
		for (int i = 0; i < maskerLocalPositionLimit.Length; i++) {
			totalLength += maskerLocalPositionLimit[i].y-maskerLocalPositionLimit[i].x;
		}
		
		float loadingLength = totalLength * percentValue;
		for (int i=0; i<maskerLocalPositionLimit.Length;i++) {
			if (loadingLength > maskerLocalPositionLimit[i].y - maskerLocalPositionLimit[i].x) {
				Vector3 maskerPos = maskers[i].localPosition;
				maskerPos.x = maskerLocalPositionLimit[i].y;
				maskers[i].localPosition = maskerPos;
				loadingLength -= maskerLocalPositionLimit[i].y - maskerLocalPositionLimit[i].x;
				continue;
			} else {
				Vector3 maskerPos = maskers[i].localPosition;
				maskerPos.x = maskerLocalPositionLimit[i].x + loadingLength;
				maskers[i].localPosition = maskerPos;
				cursor.localPosition = maskerPos;
				break;
			}
		}
	}

	/// <summary>
	/// The sound is silenced by volume rather than stopped; disabling the component keeps Update
	/// from calling Finish again.
	/// </summary>
	public void Finish () {
		enabled = false;
		keyboardSoundEffect.volume = 0f;
		HOTween.Kill(cursorSprite);
		Destroy(gameObject,delayDestroyTime);
	}

	public void Skip () {
		delayDestroyTime = 0f;
		completeFlag = true;
		Finish();
	}
}
