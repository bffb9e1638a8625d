using System;
using ValbeZa.HistoryManager.BarBuilders;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Bars;
using ValbeZa.Plugins.TimeFrames;

namespace ValbeZa.HistoryManager.TimeFrames
{
    /// <summary>
    /// Descriptor for Kagi bars: a line goes on until the price turns back by the reversal (in
    /// the instrument's ticks), as the reversal bars do.
    /// </summary>
    internal sealed class KagiBarTypeDescriptor : SourceBarTypeDescriptor<KagiTimeFrameParameters>
    {
        protected override DatafeedHistoryPeriodicity Periodicity => DatafeedHistoryPeriodicity.Kagi;

        protected override KagiTimeFrameParameters CreateParameters() => new KagiTimeFrameParameters(TimeFrame.Minute1, new NtbVariable());

        protected override IBarBuilder CreateBarBuilder(IInstrument instrument, ITimeFrame tf, KagiTimeFrameParameters parameters)
            => new ReversalBarBuilder(instrument, new TimeFrame(DatafeedHistoryPeriodicity.Reversal, Math.Max(1, (int)Math.Round(parameters.Reversal.Value))));
    }
}
