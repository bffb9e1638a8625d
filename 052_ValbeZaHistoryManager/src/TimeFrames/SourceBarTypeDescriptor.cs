using System;
using System.Globalization;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Bars;
using ValbeZa.Plugins.TimeFrames;

namespace ValbeZa.HistoryManager.TimeFrames
{
    /// <summary>
    /// Base of the descriptors of bar types built from the bars of a source time frame that their
    /// parameters name (Renko, Kagi, Line Break, Point &amp; Figure, Heikin-Ashi): the datafeed is asked
    /// for the source bars, and the bar type's builder makes its bars of them. Such bars have no
    /// length in time.
    /// </summary>
    internal abstract class SourceBarTypeDescriptor<TParameters> : IBarTypeDescriptor, ICloneable<IBarTypeDescriptor>, ICloneable
        where TParameters : class, ITimeFrameParameters
    {
        protected abstract DatafeedHistoryPeriodicity Periodicity { get; }

        protected abstract TParameters CreateParameters();

        protected abstract IBarBuilder CreateBarBuilder(IInstrument instrument, ITimeFrame tf, TParameters parameters);

        protected static ITimeFrame SourceOf(ITimeFrame tf)
        {
            return (ITimeFrame)tf.Parameters.GetType().GetProperty("SourceTimeFrame")?.GetValue(tf.Parameters);
        }

        public bool IsEmpty(ITimeFrame tf) => !(tf.Parameters is TParameters);

        public bool IsValid(ITimeFrame tf) => tf.Parameters is TParameters p && p.IsValid;

        public virtual bool IsIntraday(ITimeFrame tf) => false;

        public virtual bool IsEod(ITimeFrame tf) => false;

        public virtual bool IsNtb(ITimeFrame tf) => true;

        public BarMarketTimeMode BarMarketTimeMode(ITimeFrame tf) => default(BarMarketTimeMode);

        public ITimeFrame RootTimeFrame(ITimeFrame tf) => SourceOf(tf);

        public virtual long GetSeconds(ITimeFrame tf) => 0;

        public ITimeFrame Create(DatafeedHistoryPeriodicity periodicity, ITimeFrameParameters parameters = null)
        {
            return new TimeFrame(Periodicity, parameters ?? CreateParameters(), this);
        }

        /// <summary>
        /// Reads the bar type's name; the time frame gets the default parameters.
        /// </summary>
        public bool TryParse(string text, string formatSpecifier, CultureInfo culture, out ITimeFrame tf)
        {
            tf = TryParsePeriodicity(text, out var periodicity) ? Create(periodicity) : null;
            return tf != null;
        }

        public bool TryParsePeriodicity(string text, out DatafeedHistoryPeriodicity periodicity)
        {
            periodicity = Periodicity;
            return string.Equals(text?.Trim(), Periodicity.ToString(), StringComparison.OrdinalIgnoreCase);
        }

        public IBarBuilder CreateBarBuilder(IInstrument instrument, ITimeFrame tf)
        {
            return CreateBarBuilder(instrument, tf, (TParameters)tf.Parameters);
        }

        /// <summary>
        /// A builder that goes on from the bars of the store.
        /// </summary>
        public IBarBuilder CreateBarBuilder(IBarStore barStore)
        {
            var builder = CreateBarBuilder(barStore.Instrument, barStore.TimeFrame);
            builder.ChangeStore(barStore);
            builder.RecalculateState();
            return builder;
        }

        public string ToString(ITimeFrame tf, string format, IFormatProvider provider = null)
        {
            return $"{Periodicity} {tf.Parameters}";
        }

        public ITimeFrame Normalize(ITimeFrame tf) => tf;

        /// <summary>
        /// The request for the source bars the bars are built of.
        /// </summary>
        public DatafeedHistoryRequest ConvertToRegularRequest(DatafeedHistoryRequest request)
        {
            var regular = request.Clone();
            regular.TimeFrame = SourceOf(request.TimeFrame) ?? TimeFrame.Minute1;
            return regular;
        }

        public DateTime AddInterval(DateTime time, ITimeFrame tf, int count, IInstrument instrument) => time;

        public DateTime GetLastUpdateDeadline(IInstrument instrument, ITimeFrame tf, DateTime barTime, bool useMarketTime = false) => barTime;

        public DateTime Truncate(DateTime timestamp, ITimeFrame tf, IInstrument instrument, DateTime? refPoint) => timestamp;

        object ICloneable.Clone() => Clone();

        public IBarTypeDescriptor Clone() => this;
    }
}
