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
        public bool IsEmpty(ITimeFrame tf) => tf == TimeFrame.Empty ||
                                               tf == TimeFrame.EmptyHeikinAshi;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsValid(ITimeFrame tf)
        {
            if (IsEmpty(tf))
                return false;

            var t = tf.TypeDescriptor;

            if (t.IsIntraday(tf))
            {
                // Intraday multipliers must lie between 3 and 14399 (4 * 3600 - 1) inclusive.
                if (tf.PeriodicityMultiplier < 3 || tf.PeriodicityMultiplier > 4 * 3600 - 1)
                    return false;
            }
            else
            {
                // Non-intraday Heikin-Ashi periods only allow a multiplier of 1.
                if (tf.PeriodicityMultiplier != 1)
                    return false;
            }

            // @HA: If ITimeFrame is used as key in some time point dependent dict, 
            //      this won't work due to different time bases of different bar types!

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsIntraday(ITimeFrame tf)
        {
            DatafeedHistoryPeriodicity period;
            // Only minute bars count as intraday here; second and hour bars do not.
            return DHP.TryParse(tf.Id, null, out period) && period == DatafeedHistoryPeriodicity.MinuteBars;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsEod(ITimeFrame tf) => DHP.Parse(tf.Id, CultureInfo.InvariantCulture) == DatafeedHistoryPeriodicity.DailyBars;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsNtb(ITimeFrame tf) => DHP.Parse(tf.Id, CultureInfo.InvariantCulture) == DatafeedHistoryPeriodicity.TickBars;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BarMarketTimeMode BarMarketTimeMode(ITimeFrame tf) =>
            ValbeZa.Plugins.TimeFrames.BarMarketTimeMode.BeforeBegin;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ITimeFrame RootTimeFrame(ITimeFrame tf) => TimeFrame.ToRegular(tf);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public long GetSeconds(ITimeFrame tf) => tf.TypeDescriptor.RootTimeFrame(tf).GetSeconds();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ITimeFrame Create(DatafeedHistoryPeriodicity periodicity,
            ITimeFrameParameters parameters = null)
        =>
            new TimeFrame(TypeDescriptors.HeikinAshi,
                DHP.ToString(periodicity), parameters?.PeriodicityDifferentiator, parameters?.PeriodicityMultiplier);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TryParse(string text, string formatSpecifier, CultureInfo culture, out ITimeFrame tf)
        {
            tf = null;

            DatafeedHistoryPeriodicity period;
            if (DHP.TryParse(text, null, out period) == false)
                return false;

            // Parsing yields a frame with no parameters; any multiplier in the text is not read.
            tf = Create(period);
            return true;
        }

        public bool TryParsePeriodicity(string text, out DatafeedHistoryPeriodicity periodicity) =>
            DHP.TryParse(text, null, out periodicity);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IBarBuilder CreateBarBuilder(IInstrument instrument, ITimeFrame tf) =>
            tf.TypeDescriptor.Normalize(tf).Equals(instrument.TimeFrame.TypeDescriptor.Normalize(instrument.TimeFrame)) ?
                new OnDemandBarBuilder(instrument, false) :
                TimeFrame.ToRegular(tf).TypeDescriptor.CreateBarBuilder(instrument, tf);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IBarBuilder CreateBarBuilder(IBarStore barStore) => null;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToString(ITimeFrame tf, string format, IFormatProvider provider = null)
        {
            Debug.Assert(tf != null);
            return DHP.Parse(tf.Id, CultureInfo.InvariantCulture).ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ITimeFrame Normalize(ITimeFrame tf) => tf;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DatafeedHistoryRequest ConvertToRegularRequest(DatafeedHistoryRequest request) =>
            request ;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime AddInterval(DateTime time, ITimeFrame tf, int count, IInstrument instrument) => DateTime.MaxValue;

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
