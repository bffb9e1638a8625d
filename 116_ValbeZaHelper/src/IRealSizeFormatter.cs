/*
 * Binds an account and instrument through SetUp, then formats integer quantities as strings.
 */
using ValbeZa.Plugins;

namespace ValbeZa.Helper
{
    public interface IRealSizeFormatter
    {
        bool IsRealOrderSizeEnabled { get; }
        void SetUp(IAccount account, IInstrument instrument);
        string GetFormattedBrokerOrderSize(int quantity);
    }
}
