namespace ValbeZa.Plugins
{
    /// <summary>
    /// A trading pad hosted outside the chart, such as the DOM's.
    /// </summary>
    public interface IChartTradingPadEx : IChartTradingPad
    {
    }
}
