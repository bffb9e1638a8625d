using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Utils;

namespace ValbeZa.MarketplaceManager
{
    /// <summary>
    /// One exchange's schedule as the marketplace state keeps it: the time zone and the times of day,
    /// in exchange time, at which the market opens, reverses, flattens and closes, and its trade-free
    /// sessions. The program reads it through IExchangeDescription, in exchange and in local time.
    /// </summary>
    public class ExchangeDescription : IExchangeDescription
    {
        [XmlAttribute]
        public Exchanges Exchange { get; set; }

        [XmlAttribute]
        public string TimeZoneId { get; set; }

        public DateTime MarketOpen { get; set; }

        public DateTime SessionClose { get; set; }

        public DateTime Reversal { get; set; }

        public DateTime FlattenPositions { get; set; }

        public List<TradingFreeTimePeriod> TradeFreeSessions { get; set; } = new List<TradingFreeTimePeriod>();

        /// <summary>
        /// The zone named by TimeZoneId (a system id or standard name), UTC when none matches.
        /// </summary>
        [XmlIgnore]
        public TimeZoneInfo TimeZone => MarketplaceManager.DelegateCache.FindTimeZone(TimeZoneId) ?? TimeZoneInfo.Utc;

        [XmlIgnore]
        public TimeZoneInfo ExchangeTimeZone => TimeZone;

        [XmlIgnore]
        public TimeZoneInfo CurrentTimeZone => TimeZoneInfo.Local;

        [XmlIgnore]
        public ExcludeWeekendsDescription WeekendsDescription { get; } = new ExcludeWeekendsDescription();

        [XmlIgnore]
        public ITimePeriod OriginalTradingHours => new TimePeriod { StartTime = MarketOpen.TimeOfDay, EndTime = SessionClose.TimeOfDay };

        [XmlIgnore]
        public ITimePeriod TradingHours => OriginalTradingHours.Convert(ExchangeTimeZone, CurrentTimeZone);

        /// <summary>
        /// The schedule has one session a day, so the extended hours are the trading hours.
        /// </summary>
        [XmlIgnore]
        public ITimePeriod OriginalExtentedTradingHours => OriginalTradingHours;

        [XmlIgnore]
        public ITimePeriod ExtentedTradingHours => TradingHours;

        [XmlIgnore]
        public IList<ITradingFreeTimePeriod> OriginalTradeFreeHours => TradeFreeSessions.Cast<ITradingFreeTimePeriod>().ToList();

        [XmlIgnore]
        public IList<ITradingFreeTimePeriod> TradeFreeHours => TradeFreeSessions.Select(p => p.Convert(ExchangeTimeZone, CurrentTimeZone)).ToList();

        /// <summary>
        /// From the reversal time to the session's close; none when the exchange has no reversal time.
        /// </summary>
        [XmlIgnore]
        public IList<ITimePeriod> OriginalReversalTimesHours =>
            Reversal.TimeOfDay == TimeSpan.Zero ? new List<ITimePeriod>() : new List<ITimePeriod> { new TimePeriod { StartTime = Reversal.TimeOfDay, EndTime = SessionClose.TimeOfDay } };

        [XmlIgnore]
        public IList<ITimePeriod> ReversalTimesHours => OriginalReversalTimesHours.Select(p => p.Convert(ExchangeTimeZone, CurrentTimeZone)).ToList();

        public DateTime Convert2ExchangeTimeZone(DateTime dt)
        {
            return TimeZoneInfo.ConvertTime(DateTime.SpecifyKind(dt, DateTimeKind.Unspecified), CurrentTimeZone, ExchangeTimeZone);
        }

        public DateTime Convert2LocalTimeZone(DateTime dt)
        {
            return TimeZoneInfo.ConvertTime(DateTime.SpecifyKind(dt, DateTimeKind.Unspecified), ExchangeTimeZone, CurrentTimeZone);
        }

        public void ClearCaches()
        {
        }
    }
}
