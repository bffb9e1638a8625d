namespace ValbeZa.Plugins.Xml.Alerts
{
    /// <summary>
    /// Represents an alert type.
    /// </summary>
    public enum AlertType : byte
    {
        /// <summary>
        /// Underlying type is byte; values follow declaration order.
        /// </summary>
        Price,
        Time,
        Indicator,
        Disconnect,
    }
}
