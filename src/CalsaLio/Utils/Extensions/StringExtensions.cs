/*
 * Null-or-empty checks as extension calls, and camel case turned into lower-case words joined by
 * underscores.
 */
using System.Text.RegularExpressions;

namespace CalsaLio.Utils.Extensions
{
    public static class StringExtensions
    {
        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static bool IsNotEmpty(this string value)
        {
            return !string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// "SoundButton" gives "sound_button".
        /// </summary>
        public static string CamelCaseToUnderscores(this string value)
        {
            // An underscore goes only before a capital that follows a lowercase letter or digit,
            // so "Level2Boss" gives "level2_boss" and "HTTPServer" gives "httpserver".
            return Regex.Replace(value, "(?<=[a-z0-9])([A-Z])", "_$1").ToLowerInvariant();
        }
    }
}
