using System;
using System.Xml.Serialization;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Utils;

namespace ValbeZa.MarketplaceManager
{
    /// <summary>
    /// A time of day without trading (From to To, in exchange time); IsFlat when positions are to be
    /// flat during it.
    /// </summary>
    public class TradingFreeTimePeriod : ITradingFreeTimePeriod
    {
        public DateTime From { get; set; }

        public DateTime To { get; set; }

        [XmlAttribute]
        public bool IsFlat { get; set; }

        private TimePeriod Period => new TimePeriod { StartTime = From.TimeOfDay, EndTime = To.TimeOfDay };

        public TimeSpan StartTime => From.TimeOfDay;

        public TimeSpan EndTime => To.TimeOfDay;

        public bool IsEmpty => Period.IsEmpty;

        public bool IsCrossDay => Period.IsCrossDay;

        public DateTime GetStartDt(DateTime day) => Period.GetStartDt(day);

        public DateTime GetStartDt() => Period.GetStartDt();

        public DateTime GetEndDt(DateTime day) => Period.GetEndDt(day);

        public DateTime GetEndDt() => Period.GetEndDt();

        public bool IsDateTimeIn(DateTime dt) => Period.IsDateTimeIn(dt);

        public ITradingFreeTimePeriod Convert(TimeZoneInfo from, TimeZoneInfo to)
        {
            var converted = Period.Convert(from, to);
            return new TradingFreeTimePeriod { From = DateTime.MinValue + converted.StartTime, To = DateTime.MinValue + converted.EndTime, IsFlat = IsFlat };
        }

        ITimePeriod ITimePeriod.Convert(TimeZoneInfo from, TimeZoneInfo to) => Convert(from, to);

        public ITimePeriod ApplyDiff(TimeSpan startDiff, TimeSpan endDiff) => Period.ApplyDiff(startDiff, endDiff);
    }
}
