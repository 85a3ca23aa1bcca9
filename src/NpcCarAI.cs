using UnityEngine;

/// <summary>
/// Traffic car: drives along its road from control point to control point and is parked by
/// TrafficTest at the road's end.
/// </summary>
public class NpcCarAI : MonoBehaviour {

	public CurvySpline trafficWay;
	public Transform nowTarget;
	public float speed = 10;

	public void Init()
	{
	}

	public void ResetCar()
	{
		Rigidbody body = GetComponent<Rigidbody>();
		if (body)
		{
			body.velocity = Vector3.zero;
			body.angularVelocity = Vector3.zero;
		}
	}

	void Update()
	{
		if (!nowTarget) return;
		Vector3 way = nowTarget.position - transform.position;
		float step = speed * Time.deltaTime;
		if (way.magnitude > step)
		{
			transform.forward = way.normalized;
			transform.position += way.normalized * step;
			return;
		}
		transform.position = nowTarget.position;
		CurvySplineSegment segment = nowTarget.GetComponent<CurvySplineSegment>();
		if (segment.IsLastControlPoint)
		{
			nowTarget = null;
			TrafficTest.single.SetNoActive(gameObject);
		}
		else
		{
			nowTarget = trafficWay.ControlPoints[segment.ControlPointIndex + 1].transform;
		}
	}
}
