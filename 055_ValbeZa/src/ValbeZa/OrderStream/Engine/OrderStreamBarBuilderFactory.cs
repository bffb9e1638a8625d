using ValbeZa.OrderStream.BarBuilder;
using ValbeZa.Plugins;

namespace ValbeZa.OrderStream.Indicators
{
    /// <summary>
    /// Creates the bar builder for a chart's periodicity: time-based bars (seconds, minutes,
    /// hours) are cut from ticks by time; other periodicities have no order-stream builder.
    /// </summary>
    public static class OrderStreamBarBuilderFactory
    {
        public static IOrderStreamBarBuilder Create(ITimeFrame timeFrame, IInstrument instrument)
        {
            if (!IsTimeBased(timeFrame))
                return null;
            return new TimeOrderStreamBarBuilder(instrument, timeFrame);
        }

        public static bool IsTimeBased(ITimeFrame timeFrame)
        {
            if (timeFrame == null)
                return false;
            var p = timeFrame.Periodicity;
            return p == DatafeedHistoryPeriodicity.Second || p == DatafeedHistoryPeriodicity.Minute || p == DatafeedHistoryPeriodicity.Hour;
        }
    }
}
