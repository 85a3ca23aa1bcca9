/*
 * Holds the in-game UI panels and widgets, places world-tracking UI elements over scene objects
 * and shows the elapsed time.
 */
using UnityEngine;
using Holoville.HOTween;
using UnityEngine.UI;


public class InGameUI : MonoBehaviour {
	
	public WinMenu winmenu;
	
	public Camera uicamera;
	
	public Transform inUI;
	
	public Transform pause;
	
	public LoseInfo loseinfo;
	
	public MiniMap minimap;

	public GameObject InGamePanel;
	public GameObject pausePanel;
	public GameObject gameOverPanel;
	public GameObject winPanel;
	public Button pauseButton;
	public Button cameraButton;
	public Toggle policeLightToggle;
	public Button skipButton;
	public Text gameTime;

	public Card card;
	public Text tipText;

	// Use this for initialization
	void Start () 
	{
	}

	public void ShowSceneUI(Transform target, Transform targetui, Vector3 offset)
	{
		// The world point goes through the main camera to screen space, then back into the UI
		// camera's world space; z is then fixed 100 units past the UI camera's z.
		Vector3 v3 = uicamera.ScreenToWorldPoint(Camera.main.WorldToScreenPoint(target.position + offset));
		v3.z = uicamera.transform.position.z + 100;
		targetui.rotation = Quaternion.Euler(0, 0, 0);
		targetui.position = v3;
	}

	public void SetTime(int stime)
	{
		gameTime.text = stime+"s";
	}
}
