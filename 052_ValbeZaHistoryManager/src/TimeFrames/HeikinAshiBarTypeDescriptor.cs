using System;
using ValbeZa.HistoryManager.BarBuilders;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Bars;
using ValbeZa.Plugins.TimeFrames;

namespace ValbeZa.HistoryManager.TimeFrames
{
    /// <summary>
    /// Heikin-Ashi bars take their length and bar building from the source (regular) time frame.
    /// </summary>
    internal sealed class HeikinAshiBarTypeDescriptor : SourceBarTypeDescriptor<HeikinAshiTimeFrameParameters>
    {
        protected override DatafeedHistoryPeriodicity Periodicity => DatafeedHistoryPeriodicity.HeikinAshi;

        protected override HeikinAshiTimeFrameParameters CreateParameters() => new HeikinAshiTimeFrameParameters(TimeFrame.Minute1);

        protected override IBarBuilder CreateBarBuilder(IInstrument instrument, ITimeFrame tf, HeikinAshiTimeFrameParameters parameters)
            => new TimeBasedBarBuilder(instrument, parameters.SourceTimeFrame ?? TimeFrame.Minute1);

        /// <summary>
        /// Heikin-Ashi bars have the time and length of their source time frame's bars.
        /// </summary>
        public override bool IsIntraday(ITimeFrame tf) => SourceOf(tf)?.IsIntraDay ?? false;

        public override bool IsEod(ITimeFrame tf) => SourceOf(tf)?.IsEod ?? false;

        public override bool IsNtb(ITimeFrame tf) => false;

        public override long GetSeconds(ITimeFrame tf) => SourceOf(tf)?.GetSeconds() ?? 0;
    }
}
