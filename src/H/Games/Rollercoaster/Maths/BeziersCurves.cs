using UnityEngine;

namespace H.Games.Rollercoaster.Maths {
  public static class BeziersCurves {
    /// <summary>
    /// Samples the Bezier curve of any degree at even steps of t, density samples per unit of
    /// control polygon length. It gives at least two points, the first and last exactly the end
    /// control points.
    /// </summary>
    public static Vector3[] GetCurve(Vector3[] controlPoints, float density) {
      int last = controlPoints.Length - 1;
      float length = 0;
      for (int i = 0; i < last; i++) {
        length += (controlPoints[i + 1] - controlPoints[i]).magnitude;
      }

      int steps = Mathf.Max(1, Mathf.CeilToInt(length * density));
      var points = new Vector3[steps + 1];
      var work = new Vector3[controlPoints.Length];
      for (int i = 1; i < steps; i++) {
        points[i] = GetPoint(controlPoints, work, (float)i / steps);
      }
      points[0] = controlPoints[0];
      points[steps] = controlPoints[last];
      return points;
    }

    // De Casteljau: repeated lerps between neighbouring points.
    private static Vector3 GetPoint(Vector3[] controlPoints, Vector3[] work, float t) {
      controlPoints.CopyTo(work, 0);
      for (int n = work.Length - 1; n > 0; n--) {
        for (int i = 0; i < n; i++) {
          work[i] = Vector3.LerpUnclamped(work[i], work[i + 1], t);
        }
      }
      return work[0];
    }
  }
}
