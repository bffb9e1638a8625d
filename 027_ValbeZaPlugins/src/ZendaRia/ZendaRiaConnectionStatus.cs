namespace ValbeZa.Plugins.ZendaRia
{
    /// <summary>
    /// Members take implicit values in declaration order.
    /// </summary>
    public enum ZendaRiaConnectionStatus
    {
        Connecting,
        Connected,
        Reconnecting,
        Disconnecting,
        Disconnected,
        /// <summary>
        /// The community plug-in is unloading: its connection is gone for good.
        /// </summary>
        Disposed,
    }
}
