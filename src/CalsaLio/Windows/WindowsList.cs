/*
 * Asset listing window prefabs that WindowFactory caches before those found in Resources.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CalsaLio.Windows
{
    [CreateAssetMenu(fileName = "WindowsList", menuName = "CalsaLio/UI/WindowsList", order = 1)]
    public class WindowsList : ScriptableObject
    {
        public List<Window> windows;
    }
}
