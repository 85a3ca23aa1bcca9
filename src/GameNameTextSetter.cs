/*
 * Sets the attached Text to Prefix, RatemeHandler's product name and PostFix once at Start, after
 * logging the root transform's position and scale.
 */
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.Rateme;

public class GameNameTextSetter : MonoBehaviour {

	public string Prefix = string.Empty;
	public string PostFix = "?";

	void Start () {
		Debug.Log (typeof(GameNameTextSetter).ToString() + " Start : " + Time.time);
		Debug.Log (" Position : " + this.transform.root.position + " --> Scale : " + this.transform.root.localScale);
		GetComponent<Text> ().text = Prefix + RatemeHandler.Instance.ProductName + PostFix;
	}
}
