using UnityEngine;

namespace CalsaLio.Utils.Extensions
{
    public static class VectorExtensions
    {
        /// <summary>
        /// A copy with the given components replaced, e.g. v.Modify(x: 0).
        /// </summary>
        public static Vector3 Modify(this Vector3 vector, float? x = null, float? y = null, float? z = null)
        {
            return new Vector3(x ?? vector.x, y ?? vector.y, z ?? vector.z);
        }
    }
}
