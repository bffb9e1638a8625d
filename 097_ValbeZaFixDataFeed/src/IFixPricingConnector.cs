using ValbeZa.Plugins;
using ValbeZa.Plugins.Tasks;

namespace ValbeZa.FixDataFeed
{
    /// <summary>
    /// Interface representing the pricing FIX connector.
    /// </summary>
    public interface IFixPricingConnector
    {
        /// <summary>
        /// Only the pricing session's state is reported here; the trading connector carries its own
        /// IsConnected, so one can be up while the other is down.
        /// </summary>
        bool IsConnected { get; }

        void Subscibe(IInstrument instrument);

        void Unsubscibe(IInstrument instrument);

        /// <summary>
        /// Connects this instance.
        /// </summary>
        void Connect();
    }
}
