using System;
using ValbeZa.HistoryManager.BarBuilders;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Bars;
using ValbeZa.Plugins.TimeFrames;

namespace ValbeZa.HistoryManager.TimeFrames
{
    /// <summary>
    /// Line-break bars have no fixed length: not intraday, not end-of-day, counted as
    /// non-time-based, with no time arithmetic; they are built of the source time frame's bars.
    /// </summary>
    internal sealed class LineBreakBarTypeDescriptor : SourceBarTypeDescriptor<LineBreakTimeFrameParameters>
    {
        protected override DatafeedHistoryPeriodicity Periodicity => DatafeedHistoryPeriodicity.LineBreak;

        protected override LineBreakTimeFrameParameters CreateParameters() => new LineBreakTimeFrameParameters(TimeFrame.Minute1);

        protected override IBarBuilder CreateBarBuilder(IInstrument instrument, ITimeFrame tf, LineBreakTimeFrameParameters parameters)
            => new LineBreakBarBuilder(instrument, tf, parameters);
    }
}
