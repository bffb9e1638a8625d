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
    }
}
