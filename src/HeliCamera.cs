using UnityEngine;

public class HeliCamera : MonoBehaviour {

	public Transform target;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Aims every frame; target must be assigned or LookAt gets a null.
		transform.LookAt(target);
	}
}
