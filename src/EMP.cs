/*
 * Runs a timed lock-on: over lockTime seconds it tweens the reticle transforms and speeds up a
 * repeating beep, then hits whatever Criminal-layer collider is in its trigger (or plays a fail
 * sound) and destroys itself. Trigger enter sets the target, exit clears it, and Update pins the
 * reticle over it each frame.
 */
using UnityEngine;
using Holoville.HOTween;

public class EMP : MonoBehaviour {

	public Transform target;
	public Transform uitarget;
	public Transform uitarget2;
	public float lockTime = 5;
	public float playtime = 0.5f;
	public float pitch = 1.0f;
	public float targetTime = 0.2f;
	public float targetpitch = 1.1f;

	void Start () 
	{
		HOTween.To(uitarget2,lockTime,new TweenParms().Prop("localEulerAngles",Vector3.zero).Ease(EaseType.Linear));
		HOTween.To(uitarget,lockTime,new TweenParms().Prop("localScale",Vector3.one*0.8f).Ease(EaseType.Linear));
		// Each rescheduled PlaySound reads the tweened playtime and pitch, so with defaults the
		// gap shrinks from 0.5 to 0.2 seconds while pitch rises from 1.0 to 1.1.
		HOTween.To(this,lockTime,new TweenParms().Prop("playtime",targetTime).Ease(EaseType.Linear));
		HOTween.To(this,lockTime,new TweenParms().Prop("pitch",targetpitch).Ease(EaseType.Linear).OnComplete(HitCar));
		
		Invoke("PlaySound",playtime);
	}

	void HitCar()
	{
		if(target)
		{
			GameRunCtrl.GetSingle().ChangeCameraToOtherForSeconds(target,2);
			target.GetComponent<CriminalCar>().EMP();
			Main.Sington().Play2DSound("EmpHit",1,1,0,0);
		}
		else
		{
			Main.Sington().Play2DSound("EmpFail",1,1,0,0);
		}
		GameObject.Destroy(this.gameObject);
	}
	
	// Update is called once per frame
	void Update () 
	{
		Vector3 v = transform.eulerAngles;
		v.x = 0;
		v.z = 0;
		transform.eulerAngles = v;
		v = transform.position;
		v.y = 1;
		transform.position = v;
		
		if(target)
		{
			uitarget.renderer.enabled = true;
			uitarget2.renderer.enabled = true;
			GameRunCtrl.GetSingle().ui.ShowSceneUI(target, uitarget,Vector3.zero);
		}
		else
		{
			uitarget2.renderer.enabled = false;
			uitarget.renderer.enabled = false;
		}
	}

	void PlaySound()
	{
		Main.Sington().Play2DSound("EmpBeep",1,pitch,0,0);
		Invoke("PlaySound",playtime);
	}

	void OnTriggerEnter(Collider other) 
	{
		if (LayerMask.LayerToName(other.gameObject.layer) == "Criminal")
		{
			// Only the first criminal is kept; others are ignored while a target exists.
			if(!target)
			{
				target = other.transform;
			}
		}
	}
	void OnTriggerExit(Collider other) 
	{
		if (LayerMask.LayerToName(other.gameObject.layer) == "Criminal")
		{
			if(target)
			{
				if(target.transform == other.transform)
				{
					target = null;
				}
			}
		}
	}
}
