using System;
using System.Runtime.CompilerServices;
using System.Globalization;
using ValbeZa.HistoryManager.BarBuilders;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Bars;
using ValbeZa.Plugins.TimeFrames;

namespace ValbeZa.HistoryManager.TimeFrames
{
    /// <summary>
    /// Line-break bars have no fixed length: not intraday, not end-of-day, counted as
    /// non-time-based, with no root frame or time arithmetic.
    /// </summary>
    internal sealed class LineBreakBarTypeDescriptor : IBarTypeDescriptor, ICloneable<IBarTypeDescriptor>, ICloneable
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsEmpty(ITimeFrame tf) => tf == TimeFrame.Invalid || TimeFrame.ToRegular(tf) == null; // a line-break frame with no source

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsValid(ITimeFrame tf)
        {
            if (IsEmpty(tf))
                return false;

            // Only multipliers (the source time frame's value) 3, 4, 59 and 209 are accepted.
            switch (TimeFrame.ToRegular(tf).PeriodicityValue)
            {
                case 3:
                case 4:
                // @intraday-special-default:
                case 59:
                // @intraday-special-default:
                case 209:
                    break;

                default:
                    return false;
            }

            if (TryParsePeriodicity(tf.Periodicity.ToString(), out _) == false)
                return false;

            // The source time frame must be intraday; the line-break frame itself never is.
            if (TimeFrame.ToRegular(tf).IsIntraDay == false)
                return false;

            // @LB: If ITimeFrame is used as key in some time point dependent dict, 
            //      this won't work due to different time bases of different bar types!

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsIntraday(ITimeFrame tf) => false;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsEod(ITimeFrame tf) => false;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsNtb(ITimeFrame tf) => true;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BarMarketTimeMode BarMarketTimeMode(ITimeFrame tf) => 
            ValbeZa.Plugins.TimeFrames.BarMarketTimeMode.AfterEnd; // @intraday-special-default

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ITimeFrame RootTimeFrame(ITimeFrame tf) => null;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public long GetSeconds(ITimeFrame tf) => 0;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ITimeFrame Create(DatafeedHistoryPeriodicity periodicity, ITimeFrameParameters parameters = null)
        =>
            new TimeFrame(periodicity, parameters, this);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TryParse(string text, string formatSpecifier, CultureInfo culture, out ITimeFrame tf)
        {
            tf = null;

            DatafeedHistoryPeriodicity period;
            if (TryParsePeriodicity(text, out period) == false)
                return false;

            // Parsing yields a frame with no parameters, so it fails IsValid until a multiplier is
            // set.
            tf = Create(period);
            return true;
        }

        public bool TryParsePeriodicity(string text, out DatafeedHistoryPeriodicity periodicity) =>
            SourceBarTypeDescriptor.TryParsePeriodicity(text, DatafeedHistoryPeriodicity.LineBreak, out periodicity);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IBarBuilder CreateBarBuilder(IInstrument instrument, ITimeFrame tf) =>
#if UNRESOLVED_API // OnDemandBarBuilder stands nowhere
            new OnDemandBarBuilder(instrument, false);
#else
            new LineBreakBarBuilder(instrument, tf, (LineBreakTimeFrameParameters)tf.Parameters);
#endif

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IBarBuilder CreateBarBuilder(IBarStore barStore) => null;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToString(ITimeFrame tf, string format, IFormatProvider provider = null) => tf.Name;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ITimeFrame Normalize(ITimeFrame tf) => tf;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DatafeedHistoryRequest ConvertToRegularRequest(DatafeedHistoryRequest request) => SourceBarTypeDescriptor.ToRegular(request);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime AddInterval(DateTime time, ITimeFrame tf, int count, IInstrument instrument) => time;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime GetLastUpdateDeadline(IInstrument instrument, ITimeFrame tf, DateTime barTime, bool useMarketTime = false) => barTime;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime Truncate(DateTime timestamp, ITimeFrame tf, IInstrument instrument, DateTime? refPoint) => timestamp;

        [MethodImpl(MethodImplOptions.NoInlining)]
        object ICloneable.Clone() => Clone();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IBarTypeDescriptor Clone() => this;
    }
}
