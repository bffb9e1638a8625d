using System;
using ValbeZa.HistoryManager.BarBuilders;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Bars;
using ValbeZa.Plugins.TimeFrames;

namespace ValbeZa.HistoryManager.TimeFrames
{
    /// <summary>
    /// Descriptor for point-and-figure bars: columns of boxes built of the source time frame's bars.
    /// </summary>
    internal sealed class PointAndFigureBarTypeDescriptor : SourceBarTypeDescriptor<PointAndFigureTimeFrameParameters>
    {
        protected override DatafeedHistoryPeriodicity Periodicity => DatafeedHistoryPeriodicity.PointAndFigure;

        protected override PointAndFigureTimeFrameParameters CreateParameters() => new PointAndFigureTimeFrameParameters(TimeFrame.Minute1, new NtbVariable());

        protected override IBarBuilder CreateBarBuilder(IInstrument instrument, ITimeFrame tf, PointAndFigureTimeFrameParameters parameters)
            => new PointAndFigureBarBuilder(instrument, tf, parameters);
    }
}
