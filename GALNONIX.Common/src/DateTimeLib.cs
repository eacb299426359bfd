using System;
using System.Globalization;

namespace GALNONIX.Common
{
    public static class DateTimeLib
    {
        /// <summary>
        /// The current UTC time as text, e.g. "2026-12-14 18:15:35".
        /// </summary>
        public static string UtcNowDateTime()
        {
            return DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}
