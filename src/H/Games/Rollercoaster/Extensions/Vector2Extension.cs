using UnityEngine;

namespace H.Games.Rollercoaster.Extensions {
  public static class Vector2Extension {
    /// <summary>
    /// Rotates the given vector by the amount specified in degrees and returns the result.
    /// </summary>
    public static Vector2 GetRotated(this Vector2 vector, float degrees) {
      float radians = degrees * Mathf.Deg2Rad;
      float sine = Mathf.Sin(radians);
      float cosine = Mathf.Cos(radians);

      float x = vector.x;
      float y = vector.y;
      // Standard 2D rotation. For example, (1,0) rotated by 90 gives about (0,1).
      vector.x = (cosine * x) - (sine * y);
      vector.y = (sine * x) + (cosine * y);

      // Vector2 is a struct, so the caller's vector is unchanged and only the result is rotated.
      return vector;
    }

    /// <summary>
    /// Calculates a new vector that is rotated from the given vector by the amount specified in degrees.
    /// </summary>
    public static Vector2 GetRotatedCopy(this Vector2 vector, float degrees) {
      float radians = degrees * Mathf.Deg2Rad;
      float sine = Mathf.Sin(radians);
      float cosine = Mathf.Cos(radians);

      float x = vector.x;
      float y = vector.y;

      return new Vector2((cosine * x) - (sine * y), (sine * x) + (cosine * y));
    }
  }
}
