using System.Collections.Generic;

namespace ValbeZa.Plugins.MoneyHandler.CurrenciesFactorLoaders
{
    /// <summary>
    /// The fixer.io reply: units of each currency per one unit of the base.
    /// </summary>
    public class FixerIoHistoricalResponse
    {
        public Dictionary<string, decimal> Rates { get; set; }
    }
}
