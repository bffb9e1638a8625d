namespace ValbeZa.Plugins
{
    /// <summary>
    /// Defines if the quick trader is active and defines
    /// the Quantity and the Strategy which should be used
    /// within the quick trader
    /// </summary>
    public interface IChartQuickTrader
    {
        /// <summary>
        /// The strategy is identified by name as a string.
        /// </summary>
        string Strategy { get; set; }
        int Quantity { get; set; }

        /// <summary>
        /// Read-only here. Only Strategy and Quantity can be changed through this interface.
        /// </summary>
        bool Active { get; }
    }
}
