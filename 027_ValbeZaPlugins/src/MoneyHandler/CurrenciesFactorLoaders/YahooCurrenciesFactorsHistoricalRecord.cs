namespace ValbeZa.Plugins.MoneyHandler.CurrenciesFactorLoaders
{
    /// <summary>
    /// One row of the Yahoo CSV reply: the pair symbol and its rate.
    /// </summary>
    public class YahooCurrenciesFactorsHistoricalRecord
    {
        public string Symbol { get; set; }

        public string Rate { get; set; }
    }
}
