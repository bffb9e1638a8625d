namespace ValbeZa.Plugins
{
    /// <summary>
    /// Marks a datafeed manager whose broker reports the account's profit and loss of the day.
    /// </summary>
    public interface IDailyProfitLossProvider
    {
    }
}
