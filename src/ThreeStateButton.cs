/*
 * Drives a selectable button with a selected overlay and a red-dot marker. Reset finds the
 * "RedPoint" and "SelectedImage" children by name. SetChoosed shows the overlay and can hide the
 * button's own Image while chosen. SetLight changes the red dot only when its state differs.
 */
using UnityEngine;
using UnityEngine.UI;

public class ThreeStateButton : MonoBehaviour {
	
	public Button _button;
	public Image redPoint;
	public GameObject selectedObj;
	public bool choosed = false;
	public bool disbleUnchoosedImage;
	/// <summary>
	/// Unity calls Reset when the component is added or reset in the editor; a missing named child
	/// makes this throw NullReferenceException.
	/// </summary>
	public void Reset()
	{
	    _button = this.GetComponent<Button> ();
		redPoint = this.transform.FindChild ("RedPoint").GetComponent<Image> ();
		selectedObj = this.transform.FindChild ("SelectedImage").gameObject;
	}

	[ContextMenu("SetChoosed")]
	public void SetChoosed(bool setChoosed = true)
	{
		selectedObj.SetActive (setChoosed);
		choosed = setChoosed;
		// When set, the button's own Image is visible only while not chosen.
		if (disbleUnchoosedImage) {
			this.GetComponent<Image>().enabled = !setChoosed;
		}
	}
	public void SetResPoint(bool setEnable)
	{
		redPoint.gameObject.SetActive (setEnable);
	}


	/// <summary>
	/// Unlike SetResPoint, SetActive is called only when the active state would actually change.
	/// </summary>
	public void SetLight(bool isLight = true)
	{
		if(isLight)
		{
			if(!redPoint.gameObject.activeSelf)
			{
				redPoint.gameObject.SetActive (isLight);
			}
		}
		else
		{
			if(redPoint.gameObject.activeSelf)
			{
				redPoint.gameObject.SetActive (isLight);
			}
		}
	}
}
