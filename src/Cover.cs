/*
 * Title screen: mirrors the sound and music toggles into the Main singleton's flags and sends each
 * menu button to its scene.
 */
using UnityEngine;

public class Cover : MonoBehaviour {
	public tk2dUIToggleButton sound;
	public tk2dUIToggleButton music;
	bool settingShow = false;

	void Start () {
		if (!AudioController.IsPlaying("music")) {
		} 
		sound.OnToggle += OnSound;
		music.OnToggle += OnMusic;
		music.IsOn = Main.Sington().isMuiscOn;
		sound.IsOn = Main.Sington().isSoundOn;
	}

	void OnSetting () {
		ChangeScene.StartChange("Setting", 1f);
	}

	void OnSound (tk2dUIToggleButton evt) {
		Main.Sington().isSoundOn = evt.IsOn;
	}

	void OnMusic (tk2dUIToggleButton evt) {
		Main.Sington().isMuiscOn = evt.IsOn;
	}

	void Update() {
		if (Input.GetKeyUp(KeyCode.Escape)) {
		}
	}

	void OnHelp () {
		ChangeScene.StartChange("Help", 1f);
	}

	void OnCarSelect () {
		// A zero help count sends the player to Help first; Help raises that count in its Start,
		// so later presses reach the Garage.
		if (Help.GetShowHelpCount()==0) {
			OnHelp();
		}else {
			ChangeScene.StartChange("Garage", 1f);
		}
	}

	void OnQuit () {
		Application.Quit();
	}
}
