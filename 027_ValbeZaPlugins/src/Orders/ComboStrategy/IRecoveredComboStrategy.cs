namespace ValbeZa.Plugins.Orders.ComboStrategy
{
    /// <summary>
    /// Describes an option in the order combination.
    /// </summary>
    public interface IRecoveredComboStrategy : System.Collections.Generic.IEnumerable<RecoveredOrder>
    {
        /// <summary>
        /// Gets or sets the price for the option.
        /// </summary>
        /// <value>The price.</value>
        double Price { get; set; }

        /// <summary>
        /// Gets or sets the quantity for the option.
        /// </summary>
        /// <value>The quantity.</value>
        int Quantity { get; set; }
    }
}
