/*
 * Spawns and places traffic along the roads' splines. Init, run 0.1 seconds after Start, gathers
 * every control point, lays spawn markers along each road segment into makeList and then starts
 * the mission. Criminal and police cars are placed at a marker chosen by its makeList index;
 * CreatCars adds NPC cars until carList holds maxCars, then reuses cars parked in nousecar by
 * SetNoActive.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrafficTest : MonoBehaviour {
	public GameObject makeCarPoint;
	public List<CurvySplineSegment> pointList = new List<CurvySplineSegment>();
	public CurvySpline[] roads;
	public GameObject[] car;
	public CurvySpline way;
	public List<NpcCarAI> carList;
	public List<GameObject> nousecar;
	public List<CarMakerPoint> makeList;
	public int maxCars = 10;
	public float chance = 0.3f;
	public float smallway = 0.1f;
	public static TrafficTest single;

	void Start () {
		single = this;
		Invoke("Init", 0.1f);
	}

	void Init () {
		for (int j=0;j<roads.Length;j++) {
			for (int i=0; i<roads[j].ControlPoints.Count;i++) {
				pointList.Add(roads[j].ControlPoints[i]);
			}
		}
		MakeCreatCarPoint();
		// Called after MakeCreatCarPoint so the spawn markers already exist.
		GameRunCtrl.GetSingle().mission.Init();
	}

	/// <summary>
	/// A parked car stays in carList, so the count stays at maxCars and CreatCars reuses it instead
	/// of spawning more.
	/// </summary>
	public void SetNoActive (GameObject setcar) {
		nousecar.Add(setcar);
		setcar.SetActive(false);
	}

	public CriminalCar CreatCriminal (int id, GameObject criminalCar) {
		// id is an index into makeList; the marker's target control point gives the spline to
		// follow and the starting waypoint, and the marker is marked used afterwards.
		GameObject go = (GameObject)Instantiate(criminalCar, makeList[id].transform.position, Quaternion.Euler(0, 0, 0));
		go.GetComponent<SmartAICar2_3>().RefrashRoad(makeList[id].target.Spline);
		go.transform.position = makeList[id].transform.position;
		go.transform.forward = makeList[id].forwd;
		go.transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
		go.transform.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		go.GetComponent<SmartAICar2_3>().currentWaypoint = makeList[id].target.ControlPointIndex;
		makeList[id].iscanmake = false;
		return go.GetComponent<CriminalCar>();
	}

	public void CreatPoliceCar (int id) {
		makeList[id].iscanmake = false;
		// The police car is lifted one unit above the marker and its velocities zeroed so it
		// starts at rest.
		GameRunCtrl.GetSingle().policeCar.transform.position = makeList[id].transform.position + Vector3.up * 1;
		GameRunCtrl.GetSingle().policeCar.transform.forward = makeList[id].forwd;
		GameRunCtrl.GetSingle().policeCar.transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
		GameRunCtrl.GetSingle().policeCar.transform.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
	}
	
	public void CreatCars (Vector3 f, Vector3 point, CurvySplineSegment sstarget) {
		// With chance 0.3 about 30% of calls go on to spawn or reuse a car.
		if (Random.Range(0f, 1f)> chance) return;
		if (carList.Count == maxCars) {
			if (nousecar.Count == 0) return;
			if (!sstarget) return;
			// Parked cars are reused oldest first; with none parked nothing spawns.
			GameObject go1 = nousecar[0];
			nousecar.RemoveAt(0);
			go1.SetActive(true);
			go1.GetComponent<NpcCarAI>().trafficWay = sstarget.Spline;
			go1.GetComponent<NpcCarAI>().nowTarget = sstarget.transform;
			go1.transform.forward = f;
			go1.transform.position = point;
			go1.GetComponent<NpcCarAI>().Init();
			go1.GetComponent<NpcCarAI>().ResetCar();
			return;
		}
		GameObject go = (GameObject)Instantiate(car[Random.Range(0, car.Length)], sstarget.transform.position, Quaternion.Euler(0, 0, 0));
		go.GetComponent<NpcCarAI>().trafficWay = sstarget.Spline;
		go.GetComponent<NpcCarAI>().nowTarget = sstarget.transform;
		carList.Add(go.GetComponent<NpcCarAI>());
		go.transform.forward = f;
		go.transform.position = point;
	}

	void MakeCreatCarPoint () {
		for (int i1=0; i1<roads.Length;i1++) {
			for (int i=0; i<roads[i1].ControlPoints.Count;i++) {
				if (!roads[i1].ControlPoints[i].IsLastControlPoint) {
					Vector3 point1 = roads[i1].ControlPoints[i].transform.position;
					Vector3 point2 = roads[i1].ControlPoints[i+1].transform.position;
					float d = 0;
					Vector3 f = (point2 - point1).normalized;
					Vector3 pos = point1;
					// Markers go every 30 units from point1 while still short of point2: a 70-unit
					// segment gets markers at 0, 30 and 60.
					while (Vector3.Distance(point1, pos) < Vector3.Distance(point1, point2)) {
						GameObject go = (GameObject)Instantiate(makeCarPoint, pos, Quaternion.Euler(0, 0, 0));
						d+=30;
						pos = point1 + f * d;
						go.GetComponent<CarMakerPoint>().forwd = f;
						go.GetComponent<CarMakerPoint>().target = roads[i1].ControlPoints[i+1];
						go.transform.parent = transform;
						makeList.Add(go.GetComponent<CarMakerPoint>());
						// The name matches the marker's index in makeList, the id used by
						// CreatCriminal and CreatPoliceCar.
						go.name = "" + (makeList.Count - 1);
					}
				}
			}
		}
	}
}
