using UnityEngine;

public class IsInCamera : MonoBehaviour {
	
	public bool isRendering = false;
	float lastTime = 0;
	float curtTime = 0;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// curtTime only changes in OnWillRenderObject, so an unchanged value means no camera drew
		// this object since the last Update.
		if(curtTime != lastTime)
		{
			isRendering = true;
		}
		else
		{
			isRendering = false;
		}
		lastTime = curtTime;
	}

	void OnWillRenderObject()
	{
		curtTime = Time.time;
	}
}
