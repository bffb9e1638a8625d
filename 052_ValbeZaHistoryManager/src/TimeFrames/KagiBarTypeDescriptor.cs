using System;
using System.Globalization;
using ValbeZa.HistoryManager.BarBuilders;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Bars;
using ValbeZa.Plugins.TimeFrames;

namespace ValbeZa.HistoryManager.TimeFrames
{
    /// <summary>
    /// Descriptor for Kagi bars: a line goes on until the price turns back by the reversal (in
    /// the instrument's ticks, or its ATRs), as the reversal bars do; they are built of the source time frame's bars.
    /// </summary>
    internal sealed class KagiBarTypeDescriptor : IBarTypeDescriptor, ICloneable<IBarTypeDescriptor>, System.ICloneable
    {
        #region IBarTypeDescriptor Members
        #region Properties
        public bool IsEmpty(ITimeFrame tf)
        {
            return !(tf.Parameters is KagiTimeFrameParameters);
        }

        public bool IsValid(ITimeFrame tf)
        {
            return tf.Parameters is KagiTimeFrameParameters p && p.IsValid;
        }

        public bool IsIntraday(ITimeFrame tf)
        {
            return false;
        }

        public bool IsEod(ITimeFrame tf)
        {
            return false;
        }

        /// <summary>
        /// Only this check answers true for bar typing, marking the type as not based on time.
        /// IsIntraday and IsEod both answer false.
        /// </summary>
        public bool IsNtb(ITimeFrame tf)
        {
            return true;
        }

        public BarMarketTimeMode BarMarketTimeMode(ITimeFrame tf)
        {
            return default(BarMarketTimeMode);
        }

        public ITimeFrame RootTimeFrame(ITimeFrame tf)
        {
            return null;
        }

        /// <summary>
        /// Zero seconds, so callers must not divide by this value or use it as a bar length.
        /// </summary>
        public long GetSeconds(ITimeFrame tf)
        {
            return 0L;
        }
        #endregion

        #region Creation
        public ITimeFrame Create(DatafeedHistoryPeriodicity periodicity, ITimeFrameParameters parameters = null)
        {
            return new TimeFrame(periodicity, parameters ?? new KagiTimeFrameParameters(TimeFrame.Minute1, new NtbVariable()), this);
        }

        /// <summary>
        /// Reads the bar type's name; the time frame gets the default parameters.
        /// </summary>
        public bool TryParse(string text, string formatSpecifier, CultureInfo culture, out ITimeFrame tf)
        {
            tf = TryParsePeriodicity(text, out var periodicity) ? Create(periodicity) : null;
            return tf != null;
        }

        /// <summary>
        /// Reads the bar type's name alone.
        /// </summary>
        public bool TryParsePeriodicity(string text, out DatafeedHistoryPeriodicity periodicity)
        {
            return SourceBarTypeDescriptor.TryParsePeriodicity(text, DatafeedHistoryPeriodicity.Kagi, out periodicity);
        }

        public IBarBuilder CreateBarBuilder(IInstrument instrument, ITimeFrame tf)
        {
            var reversal = ((KagiTimeFrameParameters)tf.Parameters).Reversal;
            var ticks = reversal.Type == NtbVariableType.Atr ? reversal.RawValue / instrument.TickSize : reversal.Value;
            return new ReversalBarBuilder(instrument, new TimeFrame(DatafeedHistoryPeriodicity.Reversal, Math.Max(1, (int)Math.Round(ticks))));
        }

        public IBarBuilder CreateBarBuilder(IBarStore barStore)
        {
            return null;
        }

        public string ToString(ITimeFrame tf, string format, IFormatProvider provider = null)
        {
            return $"{tf.Periodicity} {tf.Parameters}";
        }

        public ITimeFrame Normalize(ITimeFrame tf)
        {
            return tf;
        }

        /// <summary>
        /// The request for the source bars the bars are built of.
        /// </summary>
        public DatafeedHistoryRequest ConvertToRegularRequest(DatafeedHistoryRequest request)
        {
            return SourceBarTypeDescriptor.ToRegular(request);
        }
        #endregion

        #region Date Calculation
        /// <summary>
        /// The time comes back unchanged for any count, including zero or negative counts.
        /// </summary>
        public DateTime AddInterval(DateTime time, ITimeFrame tf, int count, IInstrument instrument)
        {
            return time;
        }

        public DateTime GetLastUpdateDeadline(IInstrument instrument, ITimeFrame tf, DateTime barTime, bool useMarketTime = false)
        {
            return barTime;
        }

        public DateTime Truncate(DateTime timestamp, ITimeFrame tf, IInstrument instrument, DateTime? refPoint)
        {
            return timestamp;
        }
        #endregion
        #endregion

        #region ICloneable Members
        /// <summary>
        /// The descriptor holds no state, so both clone paths give the descriptor itself.
        /// </summary>
        object System.ICloneable.Clone()
        {
            return this;
        }

        public IBarTypeDescriptor Clone()
        {
            return this;
        }
        #endregion
    }
}
