/*
 * Re-declares the inherited range, sensor and filter members abstract, so each three-line channel
 * indicator must supply its own.
 */
using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.Custom
{
    /// <summary>
    /// General calculation Upper,Lower
    /// v2.2.0 implementation
    /// </summary>
    public abstract partial class ThreeChannelsIndicatorBase : Indicator, IChannel
    {
        /// <summary>
        /// Abstract override removes the inherited body; a subclass such as KeltnerChannel returns
        /// 0 here.
        /// </summary>
        public abstract override double UpperRange { get; }

        public abstract override double LowerRange { get; }

        public abstract override IDataSeries Sensor { get; }

        public abstract override ConditionsFilter ConditionFilter { get; }

    }
}
