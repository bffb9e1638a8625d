using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.Custom
{
    /// <summary>
    /// General calculation Upper,Lower
    /// v2.2.0 implementation
    /// </summary>
    public abstract class ThreeChannelsIndicatorBase : Indicator, IChannel
    {
        /// <summary>
        /// Give the mid line to the channel lines by index, also for XML serialization of UserPlot objects
        /// </summary>
        public abstract int LowerIndex { get; }

        /// <summary>
        /// Each index selects one entry of Plots, so the three values must stay distinct and within
        /// the number of plots the subclass adds.
        /// </summary>
        public abstract int MiddleIndex { get; }

        public abstract int UpperIndex { get; }

        public abstract double UpperRange { get; }

        public abstract double LowerRange { get; }

        /// <summary>
        /// Subclasses may return null here, as KeltnerChannel does, so callers must check before
        /// use.
        /// </summary>
        public abstract IDataSeries Sensor { get; }

        public abstract ConditionsFilter ConditionFilter { get; }

    }
}
