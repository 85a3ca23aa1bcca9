using UnityEngine;

/// <summary>
/// Traffic spawn point on a road: each second, while free and away from the police car, it asks
/// TrafficTest for a car.
/// </summary>
public class CarMakerPoint : MonoBehaviour {

	public Vector3 forwd;
	public CurvySplineSegment target;
	public bool iscanmake = true;
	public float nearDistance = 30;

	void Start()
	{
		Invoke("Make", 1);
	}

	void Make()
	{
		Invoke("Make", 1);
		if (!iscanmake) return;
		if (Vector3.Distance(GameRunCtrl.GetSingle().policeCar.transform.position, transform.position) < nearDistance) return;
		TrafficTest.single.CreatCars(forwd, transform.position, target);
	}
}
