// Stand-in for Curvy splines: a spline's control points are its CurvySplineSegment children, in child order.
using System.Collections.Generic;
using UnityEngine;

public class CurvySpline : MonoBehaviour
{
    public List<CurvySplineSegment> ControlPoints
    {
        get
        {
            // Here the list is rebuilt from child transforms on each read, while Curvy keeps a
            // list it maintains.
            List<CurvySplineSegment> points = new List<CurvySplineSegment>();
            foreach (Transform child in transform)
            {
                CurvySplineSegment segment = child.GetComponent<CurvySplineSegment>();
                if (segment != null)
                {
                    points.Add(segment);
                }
            }
            return points;
        }
    }
}

public class CurvySplineSegment : MonoBehaviour
{
    public CurvySpline Spline
    {
        get { return transform.parent != null ? transform.parent.GetComponent<CurvySpline>() : null; }
    }

    public int ControlPointIndex
    {
        get { return Spline.ControlPoints.IndexOf(this); }
    }

    public bool IsLastControlPoint
    {
        get { return ControlPointIndex == Spline.ControlPoints.Count - 1; }
    }
}
