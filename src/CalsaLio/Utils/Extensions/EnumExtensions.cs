using System;

namespace CalsaLio.Utils.Extensions
{
    public static class EnumExtensions
    {
        /// <summary>
        /// True when every bit of flag is set in value.
        /// </summary>
        public static bool EnumHasFlag<T>(this T value, T flag) where T : Enum
        {
            return value.HasFlag(flag);
        }
    }
}
