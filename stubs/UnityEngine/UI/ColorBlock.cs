// Stand-in for UnityEngine.UI.ColorBlock (Unity UI): a selectable's tint per state, plain data.
using System;

namespace UnityEngine.UI
{
    [Serializable]
    public struct ColorBlock
    {
        public Color normalColor;
        public Color highlightedColor;
        public Color pressedColor;
        public Color disabledColor;
    }
}
