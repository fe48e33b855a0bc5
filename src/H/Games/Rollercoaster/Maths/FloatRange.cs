using System;
using UnityEngine;

namespace H.Games.Rollercoaster.Maths {
  /// <summary>
  /// A Min..Max span. The fields are plain, so Min may be set above the old Max before Max moves.
  /// </summary>
  [Serializable]
  public class FloatRange {
    public float Min;
    public float Max;

    public float Width => Max - Min;

    public float GetRandom() {
      return UnityEngine.Random.Range(Min, Max);
    }

    public float Clamp(float value) {
      return Mathf.Clamp(value, Min, Max);
    }

    /// <summary>
    /// The value at t, t clamped to 0..1.
    /// </summary>
    public float Lerp(float t) {
      return Mathf.Lerp(Min, Max, t);
    }

    /// <summary>
    /// Where value lies, 0 at Min and 1 at Max, clamped; 0 when the range is empty.
    /// </summary>
    public float GetLerp(float value) {
      return Mathf.InverseLerp(Min, Max, value);
    }

    /// <summary>
    /// Both ends included.
    /// </summary>
    public bool IsWithin(float value) {
      return Min <= value && value <= Max;
    }
  }
}
