namespace ValbeZa.Plugins.Orders.ComboStrategy
{
    /// <summary>
    /// Represents an order combination strategy.
    /// </summary>
    public interface IComboStrategy : IOrdersGroup, System.Collections.Generic.IEnumerable<ITradingOrder>
    {
        /// <summary>
        /// Converts this order combination strategy into a  RecoveredCombinationOrder
        /// </summary>
        /// <returns>RecoveredCombinationOrder.</returns>
        IRecoveredComboStrategy ToRecovered();

        /// <summary>
        /// Gets the price.
        /// </summary>
        double Price { get; }
        
        /// <summary>
        /// Gets the quantity.
        /// </summary>
        int Quantity { get; }
    }
}
