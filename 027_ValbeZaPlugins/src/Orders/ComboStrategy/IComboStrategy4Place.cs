using System.Collections.Generic;

namespace ValbeZa.Plugins.Orders.ComboStrategy
{
    /// <summary>
    /// A combination of orders with a shared price and quantity for placement; Count gives the
    /// number of orders.
    /// </summary>
    public interface IComboStrategy4Place
    {
        /// <summary>
        /// Gets the orders.
        /// </summary>
        /// <value>The orders.</value>
        IEnumerable<ITradingOrder> Orders { get; }

        /// <summary>
        /// Gets the price.
        /// </summary>
        double Price { get; }

        /// <summary>
        /// Gets the quantity.
        /// </summary>
        int Quantity { get; }
        
        /// <summary>
        /// Gets the count.
        /// </summary>
        int Count { get; }
    }
}
