namespace H.Games.Rollercoaster.Maths {
  public static class MathUtils {
    /// <summary>
    /// Tolerance for near-equal positions and near-zero lengths.
    /// </summary>
    public const float Epsilon = 0.0001f;
  }
}
