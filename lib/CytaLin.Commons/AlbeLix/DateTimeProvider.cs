using System;

namespace AlbeLix.Helpers
{
    /// <summary>
    /// The one clock the libraries read, so every time stamp of a backup or statistic comes from
    /// the same place.
    /// </summary>
    public static class DateTimeProvider
    {
        public static DateTime Now => DateTime.Now;
    }
}
