using System;
using ValbeZa.HistoryManager.BarBuilders;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Bars;
using ValbeZa.Plugins.TimeFrames;

namespace ValbeZa.HistoryManager.TimeFrames
{
    /// <summary>
    /// Descriptor for Renko bars: bricks of the parameters' size, built of the source time frame's bars.
    /// </summary>
    internal sealed class RenkoBarTypeDescriptor : SourceBarTypeDescriptor<RenkoTimeFrameParameters>
    {
        protected override DatafeedHistoryPeriodicity Periodicity => DatafeedHistoryPeriodicity.Renko;

        protected override RenkoTimeFrameParameters CreateParameters() => new RenkoTimeFrameParameters();

        protected override IBarBuilder CreateBarBuilder(IInstrument instrument, ITimeFrame tf, RenkoTimeFrameParameters parameters)
            => new RenkoBarBuilder(instrument, tf, parameters);
    }
}
