using UnityEngine;

namespace CalsaLio.Utils.Extensions
{
    public static class TransformExtensions
    {
        /// <summary>
        /// Depth-first search of all descendants by name; null when none matches.
        /// </summary>
        public static Transform FindDeepChild(this Transform parent, string name)
        {
            for (int i = 0; i < parent.childCount; i++)
            {
                Transform child = parent.GetChild(i);
                Transform found = child.name == name ? child : child.FindDeepChild(name);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }
    }
}
