/*
 * Shows a tip after a delay, clones the button found by `buttonName` into `buttonParent` at the
 * original's position, and sets `TimeManager.scale` to 0 until the clone is clicked. The click
 * hides the tip and restores the scale to 1.
 */
using UnityEngine;
using DG.Tweening;

public class ButtonTip : MonoBehaviour
{

	public Transform buttonParent;
	GameObject targetButton;
	public GameObject tip;
	public string buttonName = "OilButton";
	public float delayTime = 1;
	public bool autoShow = true;

	void Start () {
		tip.SetActive (false);
		if(autoShow){
			ShowTip(delayTime);
		}
	}


	public void ShowTip(float delayTime = 2){
		DOVirtual.DelayedCall (delayTime, Show);
	}

	void Show(){
		tip.transform.parent = transform.root.parent;
		tip.SetActive (true);
		GameObject _obj = GameObject.Find(buttonName);
		targetButton = (GameObject)Instantiate (_obj);
		targetButton.transform.parent = buttonParent;
		DOVirtual.DelayedCall (0.02f, ()=>{
			targetButton.transform.localScale = Vector3.one;
			targetButton.transform.position = _obj.transform.position;
			targetButton.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(OnClick);
		});
		TimeManager.scale = 0;
	}

	public void OnClick(){
		tip.SetActive (false);
		// Puts the tip back under this object, undoing the reparenting in `Show` so a later
		// `ShowTip` can move it out again.
		tip.transform.parent = transform;
		TimeManager.scale = 1;
	}
}
