using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Suspect card of the mission intro: text and photo.
/// </summary>
public class Card : MonoBehaviour {

	public Text text;
	public tk2dSprite photo;

	public void Show(string info, string photoname)
	{
		text.text = info;
		photo.SetSprite(photoname);
		transform.localScale = Vector3.one;
	}

	public void Hide()
	{
		transform.localScale = Vector3.zero;
	}
}
