/*
 * Counts its own visits in the PlayerPrefs key ShowHelp, which Cover reads to send first-time
 * players here before the garage.
 */
using UnityEngine;

public class Help : MonoBehaviour {
	public static int showHelp = 0;
	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt("ShowHelp", GetShowHelpCount() + 1);
	}

	void OnBack () {
		ChangeScene.StartChange("Cover", 1f);
	}

	void OnMoreGame () {
	}

	public static int GetShowHelpCount () {
		showHelp = PlayerPrefs.GetInt("ShowHelp", 0);
		return showHelp;
	}
}
