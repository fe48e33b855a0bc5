using System;

namespace H.Games.Rollercoaster.Maths {
  /// <summary>
  /// Maps an input range onto a value range linearly, holding the end values outside it; e.g.
  /// score 0..1000 to time scale 1..2.
  /// </summary>
  [Serializable]
  public class ExtendedFloatRange {
    public FloatRange Input = new FloatRange();
    public FloatRange Output = new FloatRange();

    public float GetValue(float x) {
      return Output.Lerp(Input.GetLerp(x));
    }

    /// <summary>
    /// Scales every value in place; Multiply(1 / k) undoes Multiply(k).
    /// </summary>
    public void Multiply(float k) {
      Output.Min *= k;
      Output.Max *= k;
    }
  }
}
