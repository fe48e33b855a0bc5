/*
 * Thins a sampled curve into 2D collider points, keeping every Ratio-th point plus the last one.
 * The z value is dropped by the Vector3-to-Vector2 conversion.
 */
using System;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Points
{
    public class EdgePointsProvider
    {
        private readonly EdgePointsProviderConfig config;

        public EdgePointsProvider(EdgePointsProviderConfig config)
        {
            this.config = config;
        }

        public Vector2[] GetPoints(Vector3[] points)
        {
            if (config.Ratio < 1)
            {
                throw new ArgumentOutOfRangeException($"Ratio should be positive. Givent: {points}");
            }

            // Example: 10 points with Ratio 3 keep indices 0, 3, 6 and 9. With Ratio 1, or with no
            // more points than Ratio, every point is kept.
            if (config.Ratio > 1 && points.Length > config.Ratio)
            {
                int count = points.Length / config.Ratio;
                Vector2[] newPoints = new Vector2[count + 1];
                for (int i = 0; i < count; i++)
                {
                    newPoints[i] = points[config.Ratio * i];
                }
                newPoints[newPoints.Length - 1] = points[points.Length - 1];
                return newPoints;
            }
            Vector2[] ret = new Vector2[points.Length];
            for (int i = 0; i < points.Length; i++)
            {
                ret[i] = points[i];
            }
            return ret;
        }
    }
}
