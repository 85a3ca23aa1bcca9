// Stand-in for the car AI package: holds the road, waypoint and top speed it is given (no driving simulation).
using UnityEngine;

public class SmartAICar2_3 : MonoBehaviour
{
    public CurvySpline road;
    public int currentWaypoint;
    public float maxSpeed;

    public void RefrashRoad(CurvySpline spline)
    {
        road = spline;
    }
}
