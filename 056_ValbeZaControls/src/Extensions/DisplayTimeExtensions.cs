using System;

namespace ValbeZa.Controls
{
    public static class DisplayTimeExtensions
    {
        /// <summary>
        /// A UTC time as the grids show it: in the machine's local time; an unset time stays unset.
        /// </summary>
        public static DateTime ToDisplayTime(this DateTime utc)
        {
            return utc == default(DateTime) ? utc : DateTime.SpecifyKind(utc, DateTimeKind.Utc).ToLocalTime();
        }
    }
}
