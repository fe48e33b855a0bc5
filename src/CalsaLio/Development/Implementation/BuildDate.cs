using System.IO;

namespace CalsaLio.Development.Implementation
{
    public static class BuildDate
    {
        /// <summary>
        /// The time the game's assembly was built, or an empty string where it can't be read.
        /// </summary>
        public static string TryGetBuildDate()
        {
            string location = typeof(BuildDate).Assembly.Location;
            return File.Exists(location) ? File.GetLastWriteTimeUtc(location).ToString("yyyy-MM-dd HH:mm 'UTC'") : string.Empty;
        }
    }
}
