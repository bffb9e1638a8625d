using System;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.Globalization;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Bars;
using ValbeZa.Plugins.TimeFrames;

namespace ValbeZa.HistoryManager.TimeFrames
{
    /// <summary>
    /// Heikin-Ashi bars take their length and bar building from the matching regular time frame.
    /// </summary>
    internal sealed class HeikinAshiBarTypeDescriptor : IBarTypeDescriptor, ICloneable<IBarTypeDescriptor>, ICloneable
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsEmpty(ITimeFrame tf) => tf == TimeFrame.Invalid ||
                                               TimeFrame.ToRegular(tf) == null; // a Heikin-Ashi frame with no source

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsValid(ITimeFrame tf)
        {
            if (IsEmpty(tf))
                return false;

            var t = tf.BarTypeDescriptor;

            if (t.IsIntraday(tf))
            {
                // Intraday multipliers (the source time frame's value) must lie between 3 and 14399 (4 * 3600 - 1) inclusive.
                if (TimeFrame.ToRegular(tf).PeriodicityValue < 3 || TimeFrame.ToRegular(tf).PeriodicityValue > 4 * 3600 - 1)
                    return false;
            }
            else
            {
                // Non-intraday Heikin-Ashi periods only allow a multiplier of 1.
                if (TimeFrame.ToRegular(tf).PeriodicityValue != 1)
                    return false;
            }

            // @HA: If ITimeFrame is used as key in some time point dependent dict, 
            //      this won't work due to different time bases of different bar types!

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsIntraday(ITimeFrame tf)
        {
            // Only minute bars count as intraday here; second and hour bars do not.
            return TimeFrame.ToRegular(tf)?.Periodicity == DatafeedHistoryPeriodicity.Minute;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsEod(ITimeFrame tf) => TimeFrame.ToRegular(tf)?.Periodicity == DatafeedHistoryPeriodicity.Day;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsNtb(ITimeFrame tf) => TimeFrame.ToRegular(tf)?.Periodicity == DatafeedHistoryPeriodicity.Tick;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BarMarketTimeMode BarMarketTimeMode(ITimeFrame tf) =>
            ValbeZa.Plugins.TimeFrames.BarMarketTimeMode.BeforeBegin;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ITimeFrame RootTimeFrame(ITimeFrame tf) => TimeFrame.ToRegular(tf);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public long GetSeconds(ITimeFrame tf) => tf.BarTypeDescriptor.RootTimeFrame(tf).GetSeconds();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ITimeFrame Create(DatafeedHistoryPeriodicity periodicity,
            ITimeFrameParameters parameters = null)
        =>
            new TimeFrame(periodicity, parameters, this);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TryParse(string text, string formatSpecifier, CultureInfo culture, out ITimeFrame tf)
        {
            tf = null;

            DatafeedHistoryPeriodicity period;
            if (TryParsePeriodicity(text, out period) == false)
                return false;

            // Parsing yields a frame with no parameters; any multiplier in the text is not read.
            tf = Create(period);
            return true;
        }

        public bool TryParsePeriodicity(string text, out DatafeedHistoryPeriodicity periodicity) =>
            SourceBarTypeDescriptor.TryParsePeriodicity(text, DatafeedHistoryPeriodicity.HeikinAshi, out periodicity);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IBarBuilder CreateBarBuilder(IInstrument instrument, ITimeFrame tf) =>
#if UNRESOLVED_API // OnDemandBarBuilder and IInstrument.TimeFrame stand nowhere
            tf.TypeDescriptor.Normalize(tf).Equals(instrument.TimeFrame.TypeDescriptor.Normalize(instrument.TimeFrame)) ?
                new OnDemandBarBuilder(instrument, false) :
                TimeFrame.ToRegular(tf).TypeDescriptor.CreateBarBuilder(instrument, tf);
#else
                HistoryManager.CreateBarBuilder(instrument, TimeFrame.ToRegular(tf));
#endif

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IBarBuilder CreateBarBuilder(IBarStore barStore) => null;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToString(ITimeFrame tf, string format, IFormatProvider provider = null)
        {
            Debug.Assert(tf != null);
            return TimeFrame.ToRegular(tf).Periodicity.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ITimeFrame Normalize(ITimeFrame tf) => tf;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DatafeedHistoryRequest ConvertToRegularRequest(DatafeedHistoryRequest request) =>
            SourceBarTypeDescriptor.ToRegular(request);

        // In the time base of the regular time frame, as the bars' length (DateTime.MaxValue sent the
        // history manager's requests for the bars to the end of time).
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime AddInterval(DateTime time, ITimeFrame tf, int count, IInstrument instrument) => TimeFrame.ToRegular(tf).AddInterval(time, count, instrument);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime GetLastUpdateDeadline(IInstrument instrument, ITimeFrame tf, DateTime barTime, bool useMarketTime = false) => DateTime.MaxValue;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime Truncate(DateTime timestamp, ITimeFrame tf, IInstrument instrument, DateTime? refPoint) => timestamp;

        [MethodImpl(MethodImplOptions.NoInlining)]
        object ICloneable.Clone() => Clone();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IBarTypeDescriptor Clone() => this;
    }
}
