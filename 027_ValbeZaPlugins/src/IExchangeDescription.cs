using System;
using System.Collections.Generic;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Describes one exchange's time zone, trading hours, trade-free periods and reversal times;
    /// most members come in pairs, one in the current time zone and one "Original" in the exchange
    /// time zone.
    /// </summary>
    public interface IExchangeDescription
    {
        /// <summary>
        /// Exchange name.
        /// </summary>
        Exchanges Exchange { get; }
        /// <summary>
        /// Exchange dependent timezone name.
        /// </summary>
        TimeZoneInfo ExchangeTimeZone { get; }
        /// <summary>
        /// Current (used) timezone name.
        /// </summary>
        TimeZoneInfo CurrentTimeZone { get; }
        /// <summary>
        /// The type of times, that saturdays and sundays will be ignored.
        /// </summary>
        ExcludeWeekendsDescription WeekendsDescription { get; }
        /// <summary>
        /// Trading hours with current timezone info.
        /// </summary>
        ITimePeriod TradingHours { get; }
        /// <summary>
        /// Trading hours with exchange timezone info.
        /// </summary>
        ITimePeriod OriginalTradingHours { get; }
        /// <summary>
        /// Extended trading hours with current timezone info.
        /// </summary>
        ITimePeriod ExtentedTradingHours { get; }
        /// <summary>
        /// Extended trading hours with exchange timezone info.
        /// </summary>
        ITimePeriod OriginalExtentedTradingHours { get; }
        /// <summary>
        /// Gets the trade free hours with current timezone info.
        /// </summary>
        /// <value>
        /// The trade free hours.
        /// </value>
        IList<ITradingFreeTimePeriod> TradeFreeHours { get; }
        /// <summary>
        /// Gets the original trade free hours with exchange timezone info.
        /// </summary>
        /// <value>
        /// The original trade free hours.
        /// </value>
        IList<ITradingFreeTimePeriod> OriginalTradeFreeHours { get; }
        /// <summary>
        /// Gets the reverse times hours (i.e. min a and max a) per day for the instrument
        /// that will not be used to determine a and b positions, if bars are within this timespan.
        /// </summary>
        /// <value>
        /// The reverse times hours.
        /// </value>
        IList<ITimePeriod> ReversalTimesHours { get; }

        /// <summary>
        /// Gets the original reverse times hours (with exchange timezone info) per day for the instrument
        /// that will not be used to determine a and b positions, if bars are within this timespan.
        /// </summary>
        /// <value>
        /// The original reverse times hours.
        /// </value>
        IList<ITimePeriod> OriginalReversalTimesHours { get; }
        /// <summary>
        /// Converts the dt from current timezone to exchange timezone.
        /// </summary>
        /// <param name="dt">UTC <see cref="DateTime"/> to convert</param>
        /// <returns><see cref="DateTime"/> dt in exchange's timezone</returns>
        DateTime Convert2ExchangeTimeZone(DateTime dt);
        /// <summary>
        /// Converts the dt from exchange timezone to current timezone.
        /// </summary>
        /// <param name="dt">UTC <see cref="DateTime"/> to convert</param>
        /// <returns><see cref="DateTime"/> UTC dt in current timezone</returns>
        DateTime Convert2LocalTimeZone(DateTime dt);

        /// <summary>
        /// Called when UI settings has been changed and caches need recalculation.
        /// </summary>
        void ClearCaches();
    }
}
