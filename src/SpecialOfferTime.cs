/*
 * Runs a repeating special-offer cycle: hidden for waitTime seconds, then visible with a countdown
 * for showTime seconds. Deadlines are absolute seconds since DateTime.MinValue stored as strings
 * in PlayerPrefs, so the cycle continues across sessions. SpecialOfferShowFlag selects the phase.
 * Visibility is set through localScale, and the popup tween closes when the offer hides.
 */
using UnityEngine;
using eeGames.Widget;
using UnityEngine.UI;
using System;

public class SpecialOfferTime : MonoBehaviour {
	private double _lastRemainTime;
	private double futureTime_24Hour;
	public Text remainTime;
	public Text remainTime2;
	public GameObject special;
	public float waitTime = 3600;
	public float showTime = 30*60;//30 min
	private string lastRemainTime = "lastRemainTime";
	private string futureTime_30min = "futureTime_30min";
	private string SpecialOfferShowFlag = "SpecialOfferShowFlag";

	// Use this for initialization
	void Start () 
	{
		special.GetComponent<UITween> ().SetHide ();
		hideSpecialOffer ();
		// On the first launch the offer is hidden, the hidden phase ends at now+waitTime, and a
		// countdown end is stored that is replaced when the offer actually shows.
		if (PlayerPrefs.GetInt ("fristStart_SpecialOffer", 0) == 0) {
			PlayerPrefs.SetInt ("fristStart_SpecialOffer", 1);
			PlayerPrefs.SetInt (SpecialOfferShowFlag, 0);
			//set time
			PlayerPrefs.SetString (lastRemainTime, ((DateTime.Now - DateTime.MinValue).TotalSeconds + waitTime).ToString ());
			PlayerPrefs.SetString (futureTime_30min, ((DateTime.Now - DateTime.MinValue).TotalSeconds + showTime).ToString ());
		}
		_lastRemainTime = double.Parse(PlayerPrefs.GetString (lastRemainTime));
	}


	private void Update() 
	{
		// A missing flag key reads as 0, which counts as the hidden phase.
		if (CanUpdateTime()) {
			hideSpecialOffer ();
			float time = (float)(_lastRemainTime -(DateTime.Now - DateTime.MinValue).TotalSeconds);

			// At hidden-phase end T the offer shows until T+showTime, and the next hidden-phase
			// end is set past both phases. With 3600 and 1800 the next show starts at T+5400.
			if (time <= 0) {
				PlayerPrefs.SetInt (SpecialOfferShowFlag, 1);
				PlayerPrefs.SetString (lastRemainTime, ((DateTime.Now - DateTime.MinValue).TotalSeconds + showTime + waitTime).ToString ());
				_lastRemainTime = double.Parse(PlayerPrefs.GetString (lastRemainTime));

				PlayerPrefs.SetString (futureTime_30min, ((DateTime.Now - DateTime.MinValue).TotalSeconds + showTime).ToString ());
			}
		} else {
			showSpecialOffer ();
			// Rereads the stored deadline every frame rather than caching it.
			float time = (float)(double.Parse (PlayerPrefs.GetString (futureTime_30min)) - (DateTime.Now - DateTime.MinValue).TotalSeconds);
			SetTime (remainTime, time);
			SetTime (remainTime2, time);
			// Returning to the hidden phase reuses the _lastRemainTime set when showing began,
			// leaving waitTime seconds hidden.
			if (time <= 0) {
				PlayerPrefs.SetInt (SpecialOfferShowFlag, 0);
				hideSpecialOffer ();
			}
		}
	}

	public void OnShow()
	{
		special.GetComponent<UITween> ().ShowAllThisName ();
	}
	public void OnClose()
	{
		special.GetComponent<UITween> ().HideAllThisName ();

	}

	public bool CanUpdateTime()
	{
		if (PlayerPrefs.GetInt (SpecialOfferShowFlag) == 1) {
			return false;
		}
		return true;
	}

	public void showSpecialOffer()
	{
		if (this.transform.localScale != Vector3.one) {
			this.transform.localScale = Vector3.one;
		}
	}

	public void hideSpecialOffer()
	{
		// Acting only when the scale is not already zero makes OnClose run once per hide instead
		// of every frame.
		if (this.transform.localScale != Vector3.zero) {
			this.transform.localScale = Vector3.zero;
			OnClose ();
		}
	}

	public void SetTime (Text text, float time)
	{
		// Under an hour shows mm:ss, e.g. 125.7 gives "02:05"; longer values show hh:mm:ss, where
		// Hours excludes whole days.
		if (time < 1 * 60 * 60) {
			int minutes = (int)(time / 60);
			int seconds = (int)(time - minutes * 60);
			text.text = minutes.ToString ("00") + ":" + seconds.ToString ("00");
		}
		else {
			TimeSpan t = TimeSpan.FromSeconds (time);
			text.text = string.Format ("{0:D2}:{1:D2}:{2:D2}", t.Hours, t.Minutes, t.Seconds);
		}
	}
}
