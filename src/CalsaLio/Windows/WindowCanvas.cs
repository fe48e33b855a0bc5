/*
 * Canvas whose own transform WindowModel uses as the parent of shown windows.
 */
using CalsaLio.Utils;
using UnityEngine;

namespace CalsaLio.Windows
{
    [RequireComponent(typeof(Canvas))]
    public class WindowCanvas : MonoBehaviour
    {
        public Transform WindowParent => transform;
    }
}
