/*
 * Converts between DateTime values and whole seconds counted from the Unix epoch, using a UTC
 * epoch.
 */
using System;

namespace CalsaLio.Utils
{
    public static class DateTimeUtils
    {
        private static DateTime Epoch
        {
            get { return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc); }
        }

        public static DateTime FromTimestamp(long timestamp)
        {
            // Returns a UTC DateTime. Example: 90 gives a minute and a half past the epoch.
            return Epoch.AddSeconds(timestamp);
        }

        public static long ToTimestamp(this DateTime dateTime)
        {
            return dateTime.TotalSeconds();
        }

        private static long TotalSeconds(this DateTime dateTime)
        {
            // DateTime subtraction ignores Kind, so a local time is read as if it were UTC. The
            // cast drops fractions, for example 1.9 s becomes 1.
            return (long)(dateTime - Epoch).TotalSeconds;
        }
    }
}
