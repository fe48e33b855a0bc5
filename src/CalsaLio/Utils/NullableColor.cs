using System;
using UnityEngine;

namespace CalsaLio.Utils
{
    /// <summary>
    /// A serializable colour that may be left unset.
    /// </summary>
    [Serializable]
    public struct NullableColor
    {
        [SerializeField] private bool hasValue;
        [SerializeField] private Color color;
    }
}
