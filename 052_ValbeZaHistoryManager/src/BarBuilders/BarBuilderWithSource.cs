using ValbeZa.Plugins;

namespace ValbeZa.HistoryManager.BarBuilders
{
    /// <summary>
    /// Base of the builders whose bars are made from the bars of a source time frame (Renko, Line
    /// Break, Point &amp; Figure): each source bar is read by its close.
    /// </summary>
    internal abstract class BarBuilderWithSource : BarBuilder
    {
        protected BarBuilderWithSource(IInstrument instrument, ITimeFrame timeFrame, ITimeFrame sourceTimeFrame)
            : base(instrument, timeFrame)
        {
            SourceTimeFrame = sourceTimeFrame;
        }

        public ITimeFrame SourceTimeFrame { get; }
    }
}
