/*
 * Checks the maths helpers without loading any scene. It covers FloatRange bounds and the
 * ExtendedFloatRange curve, which maps an input band onto an output band and holds the ends, along
 * with its scaling and its JSON round trip. It also covers the Bezier point generator.
 */
using H.Games.Rollercoaster.Maths;
using UnityEngine;
using Xunit;

namespace Game.Tests.Base
{
    public class MathsTests
    {
        /// <summary>
        /// The shared curve maps inputs 0 to 1000 linearly onto 1 to 3, so an input of 500 gives 2.
        /// </summary>
        private static ExtendedFloatRange Curve()
        {
            var curve = new ExtendedFloatRange();
            curve.Input.Min = 0f;
            curve.Input.Max = 1000f;
            curve.Output.Min = 1f;
            curve.Output.Max = 3f;
            return curve;
        }

        [Fact]
        public void FloatRange_setters_do_not_clamp()
        {
            // As TrolleyTrailSwitcher moves its band: Min first, above the old Max.
            var range = new FloatRange { Min = 0.5f, Max = 1.5f };
            // Min is set to 2.5 while Max is still 1.5, and the band must end up as 2.5 to 3.5,
            // with 3 inside and 1 outside.
            range.Min = 2.5f;
            range.Max = 3.5f;

            Assert.True(range.IsWithin(3f));
            Assert.False(range.IsWithin(1f));
        }

        [Fact]
        public void ExtendedFloatRange_maps_input_to_value_and_holds_the_ends()
        {
            var curve = Curve();

            Assert.Equal(2f, curve.GetValue(500f));
            // Inputs outside 0 to 1000 hold the end values: -10 gives 1 and 5000 gives 3.
            Assert.Equal(1f, curve.GetValue(-10f));
            Assert.Equal(3f, curve.GetValue(5000f));
        }

        [Fact]
        public void ExtendedFloatRange_Multiply_is_undone_by_its_inverse()
        {
            var curve = Curve();

            // Multiplying by 3 scales the output, so the midpoint value 2 becomes 6. The
            // four-decimal tolerance absorbs the float rounding of 1/3.
            curve.Multiply(3f);
            Assert.Equal(6f, curve.GetValue(500f), 4);
            curve.Multiply(1f / 3f);
            Assert.Equal(2f, curve.GetValue(500f), 4);
        }

        [Fact]
        public void ExtendedFloatRange_round_trips_through_JsonUtility()
        {
            var copy = JsonUtility.FromJson<ExtendedFloatRange>(JsonUtility.ToJson(Curve()));

            Assert.Equal(2f, copy.GetValue(500f));
        }

        [Fact]
        public void BeziersCurves_keeps_exact_end_points_and_gives_two_points_at_zero_density()
        {
            var controls = new[] { new Vector3(0.1f, 0.3f), new Vector3(3.7f, 9.1f), new Vector3(7.3f, -2.9f), new Vector3(11.3f, 0.7f) };

            Vector3[] points = BeziersCurves.GetCurve(controls, 2f);

            Assert.True(points.Length > 2);
            // Equals compares components exactly, unlike Vector3's ==, so the end points must be
            // the control points themselves and not just near them.
            Assert.True(points[0].Equals(controls[0]));
            Assert.True(points[points.Length - 1].Equals(controls[3]));
            Assert.Equal(new[] { controls[0], controls[3] }, BeziersCurves.GetCurve(controls, 0f));
        }
    }
}
