using UnityEngine;

/// <summary>
/// Holds world rotation at zero so the button stays upright under a rotating parent.
/// </summary>
public class ButtonKeepRotation : MonoBehaviour {
	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {
		transform.eulerAngles = Vector3.zero;
	}
}
