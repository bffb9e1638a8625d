using ValbeZa.Plugins.Orders.ComboStrategy;

namespace ValbeZa.Plugins.Instruments
{
    /// <summary>
    /// Represents an interface for a datafeed to get the margin impact for specified order combination.
    /// </summary>
    /// <seealso cref="ValbeZa.Plugins.Instruments.IDatafeed" />
    public interface IDatafeedMarginImpactProvider : IDatafeed
    {
        /// <summary>
        /// Reports the margin impact of the strategy's orders through the callback rather than as a
        /// return value.
        /// </summary>
        void GetMarginImpact(IComboStrategy strategy, DatafeedMarginImpactCallback callback);
    }
}
