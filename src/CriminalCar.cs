using UnityEngine;

/// <summary>
/// A suspect's car: police hits wear its hp down, and at 0 hp or an EMP hit it stops and tells
/// GameRunCtrl.
/// </summary>
public class CriminalCar : MonoBehaviour {

	public float hp = 100;
	public bool isStop;

	void Start()
	{
		if (GameRunCtrl.GetSingle() && GameRunCtrl.GetSingle().ui.minimap)
		{
			GameRunCtrl.GetSingle().ui.minimap.AddOtherPlayer(transform);
		}
	}

	public void ReSetHp(float newHp)
	{
		hp = newHp;
	}

	public void HitWithPoliceCar(Collision collision)
	{
		if (isStop) return;
		hp -= collision.relativeVelocity.magnitude;
		GameRunCtrl.GetSingle().hircarTims++;
		if (hp <= 0) Stop();
	}

	public void EMP()
	{
		if (!isStop) Stop();
	}

	void Stop()
	{
		isStop = true;
		SmartAICar2_3 ai = GetComponent<SmartAICar2_3>();
		ai.maxSpeed = 0;
		ai.enabled = false;
		GetComponent<Rigidbody>().velocity = Vector3.zero;
		if (GameRunCtrl.GetSingle().ui.minimap)
		{
			GameRunCtrl.GetSingle().ui.minimap.RemovePlay(transform);
		}
		GameRunCtrl.GetSingle().CriminalStop();
	}
}
