namespace ValbeZa.Plugins
{
    /// <summary>
    /// Plug-in that offers DOM trading pads to charts and builds time-and-sales controls.
    /// </summary>
    public interface IDOMManager : IPlugin, IChartTradingPadProvider
    {
        /// <summary>
        /// Create time sales control.
        /// </summary>
        /// <returns>New time sales control instance.</returns>
        ITimeSalesControl CreateTimeSalesControl();
    }
}
