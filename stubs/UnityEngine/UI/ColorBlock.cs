// Stand-in for UnityEngine.UI.ColorBlock (Unity UI): a selectable's tints, which the code only hands on; holds nothing.
using System;

namespace UnityEngine.UI
{
    [Serializable]
    public struct ColorBlock
    {
    }
}
