/*
 * Evaluates a spline through a list of control points that is resized and filled in place before
 * sampling. GetSplinePoint maps time onto the knot spans, takes that span's degree + 1 points and
 * blends them degree times, using the knots from Knot.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Renrebex.ColorSwitch.UI.LevelTree
{
    /// <summary>
    /// A clamped uniform B-spline through its control points, evaluated with de Boor's algorithm:
    /// time 0 is the first control point and time 1 the last.
    /// </summary>
    public class DeBoorSpline
    {
        private readonly int Degree;
        private readonly List<Vector3> ControlPoints = new List<Vector3>();

        public DeBoorSpline(int degree)
        {
            Degree = degree;
        }

        public void SetControlPointsCount(int count)
        {
            while (ControlPoints.Count < count)
            {
                ControlPoints.Add(Vector3.zero);
            }
            ControlPoints.RemoveRange(count, ControlPoints.Count - count);
        }

        public void SetControlPoint(int index, Vector3 point)
        {
            ControlPoints[index] = point;
        }

        public Vector3 GetSplinePoint(float time)
        {
            int count = ControlPoints.Count;
            if (count == 0)
            {
                return Vector3.zero;
            }

            // Fewer than degree + 1 points lower the degree: two points give a straight line, and
            // one point is returned as is.
            int degree = Mathf.Min(Degree, count - 1);
            if (degree == 0)
            {
                return ControlPoints[0];
            }

            int spans = count - degree;
            float u = Mathf.Clamp01(time) * spans;
            // The Min keeps time 1 in the last span rather than past the end knot. Example with
            // five points and degree 3: there are 2 spans, so time 0.75 gives u 1.5 and span 4,
            // blending points 1 to 4. Time 1 gives u 2, still span 4, and ends on the last point.
            int span = Mathf.Min((int)u, spans - 1) + degree;

            var points = new Vector3[degree + 1];
            for (int j = 0; j <= degree; j++)
            {
                points[j] = ControlPoints[j + span - degree];
            }

            for (int r = 1; r <= degree; r++)
            {
                for (int j = degree; j >= r; j--)
                {
                    int i = j + span - degree;
                    float left = Knot(i, count, degree);
                    float right = Knot(i + degree - r + 1, count, degree);
                    // Repeated knots make a zero-wide interval; alpha 0 keeps the earlier point
                    // there instead of dividing by zero.
                    float alpha = right > left ? (u - left) / (right - left) : 0f;
                    points[j] = Vector3.Lerp(points[j - 1], points[j], alpha);
                }
            }

            return points[degree];
        }

        /// <summary>
        /// The clamped knot vector: degree + 1 zeros, the inner knots 1, 2, ..., then degree + 1 ends.
        /// </summary>
        private static float Knot(int index, int count, int degree)
        {
            // With five points and degree 3, the knots are 0,0,0,0,1,2,2,2,2.
            return Mathf.Clamp(index - degree, 0, count - degree);
        }
    }
}
