using ValbeZa.Plugins;

namespace ValbeZa.Helper.TradingManager
{
    /// <summary>
    /// An order standing for a named group of orders; copying an order copies its own data first.
    /// </summary>
    public interface IAbstractNamedTradingOrder : ITradingOrder
    {
        void Copy(Order to);
    }
}
