using System;

namespace CalsaLio.Utils
{
    /// <summary>
    /// A serializable colour that may be left unset.
    /// </summary>
    [Serializable]
    public struct NullableColor
    {
    }
}
