namespace ValbeZa.Plugins
{
    /// <summary>
    /// Describes the context of updating an order
    /// </summary>
    public interface IOrderUpdatingContext
    {
        /// <summary>
        /// What the update is doing; an event handler can set Canceled to stop it.
        /// </summary>
        OrderUpdatingAction Action { get; }
        /// <summary>
        /// True when the user submitted by hand, not a strategy.
        /// </summary>
        bool IsManualSubmit { get; }
        bool Canceled { get; set; }
    }
}
