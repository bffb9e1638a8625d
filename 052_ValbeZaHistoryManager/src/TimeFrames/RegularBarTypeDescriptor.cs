/*
 * Handles regular time-based bar frames whose Id text parses through DHP into a
 * DatafeedHistoryPeriodicity. It answers classification queries, bar length in seconds, parsing
 * and several text formats, normalization and bar builder creation. AddInterval and Truncate turn
 * the periodicity into DPU flags via DatafeedHistoryPeriodicityUtil and dispatch to private
 * helpers for rounding to minutes, hours, days and weeks. Daily stepping also consults the
 * instrument's holiday session for excluded weekdays and its date filter time. The class holds no
 * state, and Clone returns the same instance.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.Globalization;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Bars;
using ValbeZa.Plugins.TimeFrames;
using ValbeZa.UserFunctions;

namespace ValbeZa.HistoryManager.TimeFrames
{
    public class RegularBarTypeDescriptor : IBarTypeDescriptor, ICloneable<IBarTypeDescriptor>, ICloneable
    {
        public bool IsEmpty(ITimeFrame tf) => tf == TimeFrame.Empty;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsValid(ITimeFrame tf)
        {
            DatafeedHistoryPeriodicity hp;
            // Validity depends only on whether the Id parses; the multiplier is not checked.
            var dhpValid = DHP.TryParse(tf.Id, null, out hp);
            return dhpValid;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsIntraday(ITimeFrame tf)
        {
            // An unparseable Id counts as not intraday here, whereas IsEod and IsNtb go through
            // DHP.Parse.
            DatafeedHistoryPeriodicity hp;
            if (DHP.TryParse(tf.Id, null, out hp) == false)
                return false;

            var dpu = DatafeedHistoryPeriodicityUtil.FromPeriodicity(hp);
            return (dpu & DatafeedHistoryPeriodicityUtil.DPU.TimeBasedIntraday) != 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsEod(ITimeFrame tf) => DHP.Parse(tf.Id, CultureInfo.InvariantCulture) == DatafeedHistoryPeriodicity.DailyBars;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsNtb(ITimeFrame tf) => DHP.Parse(tf.Id, CultureInfo.InvariantCulture) == DatafeedHistoryPeriodicity.TickBars;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BarMarketTimeMode BarMarketTimeMode(ITimeFrame tf) =>
            ValbeZa.Plugins.TimeFrames.BarMarketTimeMode.BeforeBegin;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ITimeFrame RootTimeFrame(ITimeFrame tf) => tf;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public long GetSeconds(ITimeFrame tf)
        {
            DatafeedHistoryPeriodicity period;
            // Second, minute and hour frames scale with the multiplier, for example a 15-minute
            // frame gives 900 and a 4-hour frame gives 14400. Daily and weekly frames return a
            // fixed day or week and ignore the multiplier.
            if (TryParsePeriodicity(tf.Id, out period)) // @speed-critical
            {
                switch (period)
                {
                    case DatafeedHistoryPeriodicity.SecondBars:
                        return tf.PeriodicityMultiplier;

                    case DatafeedHistoryPeriodicity.MinuteBars:
                        return tf.PeriodicityMultiplier * 60;

                    case DatafeedHistoryPeriodicity.HourlyBars:
                        return tf.PeriodicityMultiplier * 3600;

                    case DatafeedHistoryPeriodicity.DailyBars:
                        return 24 * 3600;

                    case DatafeedHistoryPeriodicity.WeeklyBars:
                        return 7 * 24 * 3600;
                }
            }

            // Periodicities not handled above fall through to the assertion and 0.
            Debug.Assert(false); // Invalid timeframe?!
            return 0;
        }

        /// <summary>
        /// The new frame takes the periodicity as DHP text; when parameters is null, multiplier and
        /// differentiator are passed as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ITimeFrame Create(DatafeedHistoryPeriodicity periodicity, ITimeFrameParameters parameters = null)
        =>
            new TimeFrame(this, DHP.ToString(periodicity),
                parameters?.PeriodicityMultiplier,
                parameters?.PeriodicityDifferentiator);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TryParse(string text, string formatSpecifier, CultureInfo culture, out ITimeFrame tf)
        {
            tf = null;

            // Null, empty or whitespace text fails before parsing.
            if (string.IsNullOrWhiteSpace(text))
                return false;

            if (TryParsePeriodicity(text, out var period) == false)
                return false;

            tf = Create(period);
            // Round-trip check: the text is accepted only if it equals, ignoring case, the "R"
            // format of the frame it parsed into. Text that DHP accepts but formats differently is
            // rejected, and tf is reset to null.
            if (string.Equals(text, ToString(tf, "R", CultureInfo.InvariantCulture),
                StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }

            tf = null;
            return false;
        }

        public bool TryParsePeriodicity(string text, out DatafeedHistoryPeriodicity periodicity) =>
            DHP.TryParse(text, null, out periodicity);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IBarBuilder CreateBarBuilder(IInstrument instrument, ITimeFrame tf)
        {
            PriceModification? pm;
            // When the frame's and the instrument's price modification differ, a warning is traced
            // and the instrument's value is used.
            if (_IsPriceMatched(tf.PriceModification, instrument.PriceModification, out pm) == false)
                Trace.TraceWarning(
                    $"Price modification discordance: TF={tf.PriceModification}, I={instrument.PriceModification}, using {pm}!");

            // The market time modification follows the same rule without a warning.
            var tm = _MatchMarketTime(tf.TimeModification, instrument.TimeModification);

            return new OnDemandBarBuilder(instrument, pm, tm);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IBarBuilder CreateBarBuilder(IBarStore barStore) => null;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool _IsPriceMatched(
            PriceModification? tf,
            PriceModification? instrument,
            out PriceModification? resolvePm)
        {
            // Both branches yield the instrument's value, since the first one runs only when the
            // two are equal; the return value only tells the caller whether they agreed.
            if (tf == instrument)
            {
                resolvePm = tf;
                return true;
            }

            resolvePm = instrument;
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static MarketTimeModification _MatchMarketTime(
            MarketTimeModification tf,
            MarketTimeModification instrument)
        {
            return tf == instrument
                ? tf
                : instrument;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string PRM(DatafeedHistoryPeriodicity p) =>
            DatafeedHistoryPeriodicityUtil.ToUserFunctionPeriodicity(p);

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string MPM(DatafeedHistoryPeriodicity p) =>
            DatafeedHistoryPeriodicityUtil.PeriodicityToMarketPeriodicity(p);

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DatafeedHistoryPeriodicity _ParsePeriodicityMarket(string periodicityMarket)
        {
            var p =
                (from value in Enum.GetValues(typeof(DatafeedHistoryPeriodicity)).OfType<DatafeedHistoryPeriodicity>()
                 where string.Equals(MPM(value), periodicityMarket, StringComparison.InvariantCultureIgnoreCase)
                 select value).Single();
            return p;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToString(ITimeFrame tf, string format, IFormatProvider provider = null)
        {
            // A missing provider or format falls back to the invariant culture and "R".
            if (provider == null)
                provider = CultureInfo.InvariantCulture;

            if (format == null)
                format = "R";

            Debug.Assert(tf != null);

            // "R" gives the periodicity's enum name, "U" the PRM text and "M" the MPM text; format
            // letters match ignoring case.
            if (string.Equals(format, "R", StringComparison.InvariantCultureIgnoreCase))
            {
                var p = DHP.Parse(tf.Id, CultureInfo.InvariantCulture);
                Debug.Assert(p != 0);
                return p.ToString();
            }

            if (string.Equals(format, "U", StringComparison.InvariantCultureIgnoreCase))
            {
                var p = DHP.Parse(tf.Id, CultureInfo.InvariantCulture);
                Debug.Assert(p != 0);
                return PRM(p);
            }

            if (string.Equals(format, "M", StringComparison.InvariantCultureIgnoreCase))
            {
                var p = DHP.Parse(tf.Id, CultureInfo.InvariantCulture);
                Debug.Assert(p != 0);
                return MPM(p);
            }

            if (string.Equals(format, "X", StringComparison.InvariantCultureIgnoreCase))
            {
                // "X" prefixes B for bid or A for ask prices, otherwise nothing, then adds the MPM
                // text, a colon and the multiplier. A bid frame with multiplier 5 ends in ":5".
                var m = tf.PriceModification == PriceModification.Bid ? "B" :
                    tf.PriceModification == PriceModification.Ask ? "A" :
                    "";
                return $"{m}{MPM(DHP.Parse(tf.Id, CultureInfo.InvariantCulture))}:{tf.PeriodicityMultiplier}";
            }

            // Other format strings assert in debug builds and fall back to the frame's own
            // invariant ToString.
            Debug.Assert(false, $"{format}"); // @dev
            return tf.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Builds a fresh frame from the parsed periodicity; only the multiplier and differentiator
        /// are carried over from tf.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ITimeFrame Normalize(ITimeFrame tf) =>
            Create(
                DHP.Parse(tf.Id, CultureInfo.InvariantCulture),
                new TimeFrameParameters(tf.PeriodicityMultiplier, tf.PeriodicityDifferentiator));

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DatafeedHistoryRequest ConvertToRegularRequest(DatafeedHistoryRequest request)
        {
            // Regular requests need no conversion and are returned as the same object.
            Debug.Assert(request.BarsPeriod.TypeDescriptor == this);
            return request;
        }

        /// <summary>
        /// Moves time by count bars of tf, one branch per DPU group, and mostly snaps the result
        /// through _TruncateDate at the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime AddInterval(DateTime time, ITimeFrame tf,
            int count, IInstrument instrument)
        {
            int x;

            var ddpu = DatafeedHistoryPeriodicityUtil.FromPeriodicity(
                DHP.Parse(tf.Id, CultureInfo.InvariantCulture));

            // Only the plain Millisecond flag is supported here. Count 3 with multiplier 250 adds
            // 750 ms.
            if ((ddpu & DatafeedHistoryPeriodicityUtil.DPU.Millisecond) != 0)
            {
                long ms;

                switch (ddpu)
                {
                    case DatafeedHistoryPeriodicityUtil.DPU.Millisecond:
                        ms = 1;
                        break;

                    default:
                        throw new NotSupportedException($"{ddpu}");
                }

                return time.AddMilliseconds((double)ms * count * tf.PeriodicityMultiplier);
            }

            if ((ddpu & DatafeedHistoryPeriodicityUtil.DPU.TimeBasedIntraday) != 0)
            {
                var inst = DatafeedHistoryPeriodicityUtil.ToInstrumentBased(ddpu);

                // Count 0 means "the bar holding time". For hourly bars at 10:20, actualTime is
                // 10:00 and x is -20, so the loop rounds up to 11:00, which is past 10:20, and
                // returns it. Minute truncation returns its input, so minute frames get x = 0 and
                // skip this block.
                if (count == 0)
                {
                    var actualTime = _TruncateDate(instrument, inst, time);
                    x = (int)(actualTime - time).TotalMinutes;

                    if (x < 0)
                    {
                        for (var i = 0; i < tf.PeriodicityMultiplier; i++)
                        {
                            actualTime = _RoundUpDate(instrument, inst, actualTime);
                            if (actualTime > time)
                                break;
                        }

                        return actualTime;
                    }
                }

                switch (inst)
                {
                    case DatafeedHistoryPeriodicityUtil.DPU.Minute:

                        // Multipliers up to 15 just add minutes.
                        if (tf.PeriodicityMultiplier <= 15)
                        {
                            time = time.AddMinutes((double)count * tf.PeriodicityMultiplier);
                        }
                        else
                        {
                            // Larger multipliers first shift time by the MarketClosed snap, which
                            // here adds 59.999 s, and then add the minutes. A 30-minute frame with
                            // count 2 from 09:00:00 reaches 10:00:59.999 at this point.
                            time = _TruncateDate(instrument,
                                DatafeedHistoryPeriodicityUtil.DPU.MarketClosed, time);
                            time = time.AddMinutes((double)count * tf.PeriodicityMultiplier);
                        }

                        // x is measured against the MarketOpened snap of the new time, and the
                        // round-up loop runs only when it is positive.
                        x = (int)(_TruncateDate(instrument,
                            DatafeedHistoryPeriodicityUtil.DPU.MarketOpened, time) - time).TotalMinutes;

                        if (x > 0)
                        {
                            for (var i = 0; i < tf.PeriodicityMultiplier; i++)
                                time = _RoundUpDate(instrument, inst, time).AddMilliseconds(-1);
                        }

                        break;

                    case DatafeedHistoryPeriodicityUtil.DPU.Hour:
                        time = time.AddHours((double)count * tf.PeriodicityMultiplier);
                        break;

                    default:
                        throw new NotSupportedException($"{inst}");
                }
            }
            else if ((ddpu & DatafeedHistoryPeriodicityUtil.DPU.DateBased) != 0)
            {
                // Only Daily and Weekly are handled among date-based flags; any other value goes
                // straight to the final snap.
                switch (ddpu)
                {
                    case DatafeedHistoryPeriodicityUtil.DPU.Daily: // @speed-critical

                        // With count 0 the result is the end of the current day. At 14:00,
                        // actualTime is midnight and x is -14, so in the non-AddOrDate branch it
                        // rounds up to the next midnight and returns 23:59:59.999 of the same day.
                        if (count == 0)
                        {
                            var actualTime = _TruncateDate(instrument, ddpu, time);

                            x = (int)(actualTime - time).TotalHours;

                            // In the AddOrDate branch, x is 0 for any time before 01:00 because
                            // TotalHours is cut toward zero. With no excluded weekday before this
                            // one, the delta is 0 and 0 < 12, so it returns the last millisecond
                            // of the previous day.
                            if ((ddpu & DatafeedHistoryPeriodicityUtil.DPU.AddOrDate) != 0)
                            {
                                if (x >= 0)
                                {
                                    var deltaDays = _GetDayDelta(instrument, actualTime);

                                    if (x - deltaDays * 24 < 12)
                                        return actualTime.AddDays(deltaDays) - TimeSpan.FromMilliseconds(1);
                                }
                            }
                            else
                            {
                                if (x < 0)
                                {
                                    actualTime = _RoundUpDate(instrument, ddpu, actualTime);
                                    if (actualTime > time)
                                        return actualTime - TimeSpan.FromMilliseconds(1);
                                    return actualTime;
                                }
                            }
                        }

                        // The last holiday session supplies the set of weekdays the instrument
                        // does not trade.
                        var holFilter =
                            DatafeedHistoryPeriodicityUtil.GetAvailSessionIds(
                                    instrument,
                                    DatafeedHistoryPeriodicityUtil.DPU.Holiday)
                                .LastOrDefault();

                        var daysCount = count * tf.PeriodicityMultiplier;

                        int weeksDelta;

                        // Steps of more than five days in either direction use the week-based
                        // path. A forward step gives weeksDelta -1 and a backward step gives +1.
                        if (Math.Abs(daysCount) > 5)
                        {
                            if (daysCount > 5)
                                weeksDelta = -1;
                            else
                                weeksDelta = 1;
                        }
                        else
                        {
                            weeksDelta = 0;
                        }

                        // The number of trading weekdays, for example 5 when Saturday and Sunday
                        // are excluded.
                        var totalDowsPossible = 7 - holFilter.DaysOfWeek.Count();

                        if (weeksDelta != 0)
                        {
                            // With daysCount 8 and five trading weekdays, weeksDelta is -1, so
                            // subweekDelta is 8 + 5 = 13. The search then starts 13 days after
                            // midnight of the day one week before time.
                            var subweekDelta = weeksDelta > 0
                                ? daysCount - totalDowsPossible
                                : daysCount + totalDowsPossible;

                            time = time.AddDays(-7);
                            time = _TruncateDate(instrument, ddpu, time);

                            DateTime date = time, limit;
                            _IterateDaysForward(date.AddDays(subweekDelta), holFilter, instrument, out date, out limit);
                            // Returns the found date plus its distance from the truncated base
                            // time.
                            return date.Add(date - time);
                        }

                        var initDow = time.DayOfWeek;
                        var DOWS = new[]
                        {
                            DayOfWeek.Monday,
                            DayOfWeek.Tuesday,
                            DayOfWeek.Wednesday,
                            DayOfWeek.Thursday,
                            DayOfWeek.Friday,
                            DayOfWeek.Saturday,
                            DayOfWeek.Sunday
                        };

                        var absDaysCount = Math.Abs(daysCount);
                        // Weekdays are indexed from Monday = 0, so Friday is 4.
                        var initDowIndex = Array.IndexOf(DOWS, initDow);
                        var dd = 0;
                        var i = 0;
                        // Counts whether an excluded weekday lies in the step. Friday with
                        // daysCount 1 and Saturday and Sunday excluded looks at index 5
                        // (Saturday), which is excluded, so dd becomes 1 and the loop stops. The
                        // do-while runs once even when daysCount is 0.
                        do
                        {
                            var ii = (initDowIndex + absDaysCount + i) % DOWS.Length;
                            var dow = DOWS[ii];

                            if (holFilter.DaysOfWeek.Contains(dow))
                            {
                                --absDaysCount;
                                if (dd == 0 && i == 0)
                                    ++i;

                                if (dd == 0)
                                    ++dd;
                            }

                            ++i;
                        }
                        while (--absDaysCount > 0);

                        // dd is never more than 1, so this always adds exactly daysCount days
                        // before truncating to midnight.
                        time = time.AddDays(daysCount * Math.Max(1, dd));
                        time = _TruncateDate(instrument, ddpu, time);

                        DateTime date2, limit2;
                        // Moves the day forward past weekends and dates outside the session, for
                        // example from Saturday to Monday, capped at the instrument's limit; the
                        // result again adds its distance from time.
                        _IterateDaysForward(time, holFilter, instrument, out date2, out limit2);

                        return date2.Add(date2 - time);

                    case DatafeedHistoryPeriodicityUtil.DPU.Weekly:
                        // Weekly steps add 7 days per bar and are then snapped to the week start
                        // below.
                        time = time.AddDays((double)count * tf.PeriodicityMultiplier * 7);
                        break;
                }
            }
            else
            {
                Debug.Assert(false); // Invalid timeframe?!
            }

            // Final snap to the start of the ddpu unit; flags without a case in _TruncateDate
            // throw NotSupportedException.
            return _TruncateDate(instrument, ddpu, time);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime GetLastUpdateDeadline(IInstrument instrument,
            ITimeFrame tf, DateTime barTime, bool useMarketTime = false)
        {
            // The deadline is the bar time converted by MarketTimeUtil.convertTime.
            return MarketTimeUtil.convertTime(barTime);
        }

        /// <summary>
        /// Minute round-up returns its input; hour and day round-up go to the start of the next
        /// hour or day. Other units throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DateTime _RoundUpDate(
            IInstrument instrument,
            DatafeedHistoryPeriodicityUtil.DPU timeInterval,
            DateTime timestamp)
        {
            switch (timeInterval)
            {
                case DatafeedHistoryPeriodicityUtil.DPU.Minute:
                    return _RoundUpMinute(timestamp);

                case DatafeedHistoryPeriodicityUtil.DPU.Hour:
                    return _TruncateHour(timestamp).AddHours(1);

                case DatafeedHistoryPeriodicityUtil.DPU.Daily:
                    return _TruncateDay(timestamp).AddDays(1);

                default:
                    throw new NotSupportedException($"{timeInterval}");
            }
        }

        /// <summary>
        /// Maps each DPU unit to a truncation. MarketClosed adds 59999 ms to the minute truncation,
        /// which returns its input here, so the result is the input plus 59.999 s.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DateTime _TruncateDate(
            IInstrument instrument,
            DatafeedHistoryPeriodicityUtil.DPU timeInterval,
            DateTime timestamp)
        {
            switch (timeInterval)
            {
                case DatafeedHistoryPeriodicityUtil.DPU.Week:
                case DatafeedHistoryPeriodicityUtil.DPU.Weekly:
                    return _TruncateWeek(instrument, timestamp);

                case DatafeedHistoryPeriodicityUtil.DPU.Date:
                case DatafeedHistoryPeriodicityUtil.DPU.Holiday:
                case DatafeedHistoryPeriodicityUtil.DPU.Daily:
                    return _TruncateDay(timestamp);

                case DatafeedHistoryPeriodicityUtil.DPU.MarketOpened:
                    return _TruncateMinute(timestamp);

                case DatafeedHistoryPeriodicityUtil.DPU.MarketClosed:
                    return _TruncateMinute(timestamp) + TimeSpan.FromMilliseconds(59999);

                case DatafeedHistoryPeriodicityUtil.DPU.Minute:
                    return _TruncateMinute(timestamp);

                case DatafeedHistoryPeriodicityUtil.DPU.Hour:
                    return _TruncateHour(timestamp);

                default:
                    throw new NotSupportedException($"{timeInterval}");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime Truncate(
            DateTime timestamp,
            ITimeFrame tf, IInstrument instrument, DateTime? refPoint)
        {
            // The timestamp goes through Algo.Convert before any rounding.
            timestamp = Algo.Convert(timestamp);
            var ddpu = DatafeedHistoryPeriodicityUtil.FromPeriodicity(
                DHP.Parse(tf.Id, CultureInfo.InvariantCulture));

            if ((ddpu & DatafeedHistoryPeriodicityUtil.DPU.Millisecond) != 0)
            {
                switch (ddpu)
                {
                    case DatafeedHistoryPeriodicityUtil.DPU.Millisecond:
                        return timestamp;
                }
            }

            if ((ddpu & DatafeedHistoryPeriodicityUtil.DPU.TimeBasedIntraday) != 0)
            {
                switch (ddpu)
                {
                    case DatafeedHistoryPeriodicityUtil.DPU.Minute:
                        {
                            var mult = tf.PeriodicityMultiplier;

                            // Small minute multipliers round the minute up to a multiple within
                            // the hour, and seconds are dropped. With multiplier 5, 10:07:30
                            // becomes 10:10:00 and 10:58 becomes 11:00, because AddMinutes carries
                            // the 60. The assertion requires the multiplier to divide 60, so 7
                            // fails in debug builds.
                            if (mult <= 15)
                            {
                                // @24_7
                                // @realtime-optimization
                                Debug.Assert(60 % mult == 0);
                                var minuteAdjusted =
                                    Throughout(timestamp.Minute, mult);

                                var date = timestamp.Date + timestamp.TimeOfDay;
                                // The DateTime is built without a Kind, so the result is
                                // Unspecified.
                                return new DateTime(date.Year, date.Month, date.Day, date.Hour, 0, 0).AddMinutes(minuteAdjusted);
                            }
                            else
                            {
                                var modifiedTimestamp = _TruncateDay(timestamp);

                                var date = timestamp.Date;

                                // Larger multipliers anchor bars at the day's market close time
                                // taken from the instrument filter.
                                var mcMode =
                                    DatafeedHistoryPeriodicityUtil.GetCurSessionId(instrument,
                                        DatafeedHistoryPeriodicityUtil.DPU.MarketClosed);
                                var mc = instrument.GetFilterTime(mcMode ?? "",
                                    DatafeedHistoryPeriodicityUtil.DPU.MarketClosed, (int)DatafeedType.TimeBasedIntra);

                                modifiedTimestamp = new DateTime(date.Year, date.Month, date.Day,
                                    mc.Hour, mc.Minute, mc.Second);
                                // The distance from the close is rounded up to whole multiples of
                                // the multiplier. With close at 16:00 and multiplier 30, 17:10
                                // gives 70 min, ceil(70/30) = 3, so 17:30; 15:10 gives -50 min,
                                // ceil(-1.67) = -1, so 15:30.
                                var dk = (timestamp - modifiedTimestamp);
                                var intervalTime =
                                    TimeSpan.FromTicks(
                                        (long)(Math.Ceiling((double)dk.Ticks / TimeSpan.TicksPerMinute / mult) * mult) *
                                        TimeSpan.TicksPerMinute);
                                return modifiedTimestamp + intervalTime;
                            }
                        }

                    case DatafeedHistoryPeriodicityUtil.DPU.Hour:
                        {
                            var modifiedTimestamp = _TruncateDay(instrument, timestamp);

                            var date = timestamp.Date;

                            // Hourly bars use the same close anchor. With multiplier 4 and close
                            // at 16:00, 18:30 gives 2.5 h, ceil(0.625) = 1, so 20:00.
                            var mcMode =
                                DatafeedHistoryPeriodicityUtil.GetCurSessionId(instrument,
                                    DatafeedHistoryPeriodicityUtil.DPU.MarketClosed);
                            var mc = instrument.GetFilterTime(mcMode ?? "",
                                DatafeedHistoryPeriodicityUtil.DPU.MarketClosed, (int)DatafeedType.TimeBasedIntra);

                            modifiedTimestamp = new DateTime(date.Year, date.Month, date.Day,
                                mc.Hour, mc.Minute, mc.Second);
                            var dk = (timestamp - modifiedTimestamp);
                            var intervalTime =
                                TimeSpan.FromTicks(
                                    (long)(Math.Ceiling((double)dk.Ticks / TimeSpan.TicksPerHour /
                                                        tf.PeriodicityMultiplier) * tf.PeriodicityMultiplier) *
                                    TimeSpan.TicksPerHour);
                            return modifiedTimestamp + intervalTime;
                        }
                    default:
                        throw new NotSupportedException($"{ddpu}");
                }
            }

            if ((ddpu & DatafeedHistoryPeriodicityUtil.DPU.DateBased) != 0)
            {
                switch (ddpu)
                {
                    case DatafeedHistoryPeriodicityUtil.DPU.Date:
                    case DatafeedHistoryPeriodicityUtil.DPU.Holiday:
                        {
                            int kk;

                            // An exact midnight (hour and minute zero; seconds are ignored) ends
                            // the previous span, so one day fewer is added. With multiplier 1,
                            // 00:00 stays at that midnight.
                            if (timestamp.Hour == 0 && timestamp.Minute == 0)
                            {
                                kk = tf.PeriodicityMultiplier;
                                --kk;
                            }
                            else
                            {
                                kk = tf.PeriodicityMultiplier + 0;
                            }

                            // Adds kk whole days, e.g. multiplier 2 at 10:00 gives day start +
                            // 2 days.
                            return _TruncateDay(timestamp) + TimeSpan.FromDays(kk);
                        }

                    // The daily flag variants share the Date rule; with multiplier 1, 15:00 maps
                    // to the next midnight.
                    case DatafeedHistoryPeriodicityUtil.DPU.Daily:
                    case DatafeedHistoryPeriodicityUtil.DPU.AddDaily:
                    case DatafeedHistoryPeriodicityUtil.DPU.OrDaily:
                    case DatafeedHistoryPeriodicityUtil.DPU.ExceptDaily:
                        {
                            int kk;

                            if (timestamp.Hour == 0 && timestamp.Minute == 0)
                            {
                                kk = tf.PeriodicityMultiplier;
                                --kk;
                            }
                            else
                            {
                                kk = tf.PeriodicityMultiplier + 0;
                            }

                            return _TruncateDay(timestamp) + TimeSpan.FromDays(kk);
                        }

                    case DatafeedHistoryPeriodicityUtil.DPU.Weekly:
                        // The week start plus 7 days plus multiplier × 86399 ms; multiplier 1
                        // lands 86.399 s after the next week start.
                        return _TruncateWeek(instrument, timestamp) +
                               TimeSpan.FromMilliseconds(tf.PeriodicityMultiplier * 86399) + TimeSpan.FromDays(7);
                    default:
                        throw new NotSupportedException($"{ddpu}");
                }
            }

            // Flags matching no group assert in debug builds and return the converted timestamp
            // unchanged.
            Debug.Assert(false); // Invalid timeframe?!
            return timestamp;
        }

        /// <summary>
        /// Rounds x up to the next multiple of mod: (7, 5) gives 10 and (10, 5) stays 10. A mod of
        /// 0 throws DivideByZeroException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int Throughout(int x, int mod)
        {
            var v = x % mod;
            if (v != 0)
                return x + mod - v;
            return x;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DayOfWeek GetFirstDayOfWeek(IInstrument instrument) =>
            HistoryCombiner.GetFirstDayOfWeek(instrument);

        /// <summary>
        /// Steps back to the most recent first weekday of the instrument's week, at midnight. With
        /// Monday first, a Wednesday goes back 2 days and a Sunday, lifted from 0 to 7, goes back
        /// 6.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DateTime _TruncateWeek(IInstrument instrument, DateTime when)
        {
            var firstDow = GetFirstDayOfWeek(instrument);
            var dow = when.DayOfWeek;
            if (dow < firstDow)
                dow = (DayOfWeek)((int)dow + 7); // uninterrupted week
            int days = (int)dow - (int)firstDow;
            return (when - TimeSpan.FromDays((double)days))
                .Date;
        }

        /// <summary>
        /// Keeps the input's Kind.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DateTime _TruncateDay(DateTime when) =>
            new DateTime(when.Year, when.Month, when.Day, 0, 0, 0, when.Kind);

        /// <summary>
        /// The day start plus the hour of the instrument's date filter time; that time's minutes
        /// are ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DateTime _TruncateDay(IInstrument instrument, DateTime timestamp)
        {
            var x = _TruncateDay(timestamp);
            var mode = DatafeedHistoryPeriodicityUtil.GetCurSessionId(instrument, DatafeedHistoryPeriodicityUtil.DPU.Date);
            var filter = instrument.GetFilterTime(mode, DatafeedHistoryPeriodicityUtil.DPU.User, (int)DatafeedType.DateIndexed);
            return x.AddHours(filter.Hour);
        }

        /// <summary>
        /// Returns its input as is, so every minute truncation in this class keeps seconds and
        /// milliseconds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DateTime _TruncateMinute(DateTime timestamp)
        {
            return timestamp;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private DateTime _RoundUpMinute(DateTime timestamp)
        {
            return timestamp;
        }

        /// <summary>
        /// Drops minutes and seconds; the result has Unspecified Kind.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DateTime _TruncateHour(DateTime timestamp)
        {
            return new DateTime(timestamp.Year, timestamp.Month, timestamp.Day, timestamp.Hour, 0, 0);
        }

        /// <summary>
        /// limit is the instrument's date filter time plus its ExcludeSpan. Starting from when's
        /// day start shifted by the filter hour, the date advances one day at a time while it falls
        /// outside the session or on a Saturday or Sunday, and is then capped at limit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void _IterateDaysForward(DateTime when, SessionDescriptor holFilter,
            IInstrument instrument, out DateTime date, out DateTime limit)
        {
            limit = instrument.GetFilterTime(null, DatafeedHistoryPeriodicityUtil.DPU.User,
                        (int)DatafeedType.DateIndexed)
                    + instrument.ExcludeSpan;

            date = _TruncateDay(instrument, when);

            var hol = DatafeedHistoryPeriodicityUtil.IsDateNotInSession(instrument, date, false, holFilter);

            while (hol.Any() || date.DayOfWeek == DayOfWeek.Sunday || date.DayOfWeek == DayOfWeek.Saturday)
            {
                date += TimeSpan.FromTicks(TimeSpan.TicksPerDay);
                hol = DatafeedHistoryPeriodicityUtil.IsDateNotInSession(instrument, date, false, holFilter);
            }

            if (date < limit)
                return;

            date = limit;
        }

        /// <summary>
        /// Counts back over consecutive excluded weekdays ending at actualTime's weekday, wrapping
        /// Sunday to Saturday. With Saturday and Sunday excluded, Sunday gives -2 and Monday gives
        /// 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int _GetDayDelta(IInstrument instrument, DateTime actualTime)
        {
            var dow = actualTime.DayOfWeek;
            var filter = DatafeedHistoryPeriodicityUtil.GetAvailSessionIds(
                    instrument,
                    DatafeedHistoryPeriodicityUtil.DPU.Holiday)
                .LastOrDefault();

            var shift = 0;
            while (filter.DaysOfWeek.Contains(dow))
            {
                --shift;
                if (dow == DayOfWeek.Sunday)
                    dow = DayOfWeek.Saturday;
                else
                    dow -= 1;
            }

            return shift;
        }

        #region IBarTypeDescriptor Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        object ICloneable.Clone() => Clone();

        /// <summary>
        /// The descriptor holds no state, so the instance itself is returned as its clone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IBarTypeDescriptor Clone() => this;

        #endregion
    }
}
