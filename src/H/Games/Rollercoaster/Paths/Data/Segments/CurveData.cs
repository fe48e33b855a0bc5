/*
 * Input for a curve converter. The hill and fast-start initializers fill End with an absolute
 * position and set both angles to zero.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Data.Segments
{
    [System.Serializable]
    public class CurveData
    {
        public Vector3 End;
        public float Stiffness;
        public float StartAngle;
        public float EndAngle;
    }
}
