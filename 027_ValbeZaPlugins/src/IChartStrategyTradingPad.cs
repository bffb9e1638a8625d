namespace ValbeZa.Plugins
{
    /// <summary>
    /// A trading pad a strategy puts on its chart.
    /// </summary>
    public interface IChartStrategyTradingPad : IChartTradingPad
    {
    }
}
