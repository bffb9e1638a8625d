using System;
using ValbeZa.Plugins;

namespace ValbeZa.MarketplaceManager
{
    internal static class ExchangeTimeExtensions
    {
        /// <summary>
        /// The time of day of a schedule time, as it is kept: in exchange time, on no particular date.
        /// </summary>
        public static DateTime ToExchangeTime(this DateTime time, Exchanges exchange)
        {
            return DateTime.MinValue + time.TimeOfDay;
        }
    }
}
