/*
 * Keeps the lose panel flattened to zero height until Show, which plays a keyboard sound, pops the
 * panel open after one second and types out the crash message over two seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using Holoville.HOTween;

public class LoseInfo : MonoBehaviour {
	public Text txt;
	// Use this for initialization
	void Start () {
		transform.localScale = new Vector3(1, 0, 1);
	}
	
	public void Show () {
		txt.text = "Y";
		Main.Sington().Play2DSound("keyborad", 1f, 1f, 1.2f);
		transform.localScale = new Vector3(1, 0, 1);
		HOTween.To(transform, 0.05f, new TweenParms().Prop("localScale", new Vector3(1, 1, 1)).Ease(EaseType.EaseOutExpo).Delay(1));
		HOTween.To(txt, 2, new TweenParms().Prop("text", "Your police car crashed!").Ease(EaseType.Linear).Delay(1.3f));
	}
}
