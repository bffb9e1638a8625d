/*
 * Plots aggregated delta as a line. The only allowed stat level is AggregatedDelta, and each bar's
 * value is written to plot 0 at the given bars-ago offset.
 */
namespace ValbeZa.OrderStream.Indicators
{
    using ValbeZa.OrderStream.BarBuilder;
    using ValbeZa.OrderStream.Control;
    using System.Collections.Generic;
    using System.ComponentModel;

    [Description("OrderStream Aggregated Delta line stats indicator")]
    public class OrderStreamAggregatedDeltaLine : OrderStreamLineStats
    {
        /// <summary>
        /// Static and shared by every instance, and returned as-is by AllowedLevels.
        /// </summary>
        private static readonly List<StatLevel> AllowedLevelsList = new List<StatLevel>
        {
            StatLevel.AggregatedDelta,
        };

        protected override IEnumerable<StatLevel> AllowedLevels
        {
            get { return AllowedLevelsList; }
        }

        public OrderStreamAggregatedDeltaLine()
        {
            // Intentionally left blank.
        }

        protected override void OnInit()
        {
            // The result is discarded here, unlike in the footprint indicator.
            InitOrderStream();
        }

        protected override void SetBarStatisticsValue(OrderStreamBar bar, int barsAgo = 0)
        {
            // The bar's delta summed with the deltas of all the series' bars before it.
            SetValue(0, bar.AggregatedDelta, barsAgo);
        }
    }
}
