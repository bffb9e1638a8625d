using ValbeZa.RalvoZa.Helper.dxFeed;
using System.Collections.Generic;

namespace ValbeZa.RalvoZa.Impl
{
    /// <summary>
    /// One feed reply; each dictionary is keyed by instrument symbol and may be null when absent.
    /// </summary>
    internal class MarketDataResponse
    {
        public string Status { get; set; }

        public Dictionary<string, List<dxCandle>> Candle { get; set; }

        /// <summary>
        /// Holds a single latest quote per symbol rather than a list.
        /// </summary>
        public Dictionary<string, dxQuote> Quote { get; set; }

        public Dictionary<string, List<dxTimeAndSale>> TimeAndSale { get; set; }

        public Dictionary<string, List<dxOrder>> Order { get; set; }

        /// <summary>Whether there was a reply at all (FromJson of an empty text gives an invalid one).</summary>
        public bool isValid { get; set; } = true;

        /// <summary>The rows of a REST reply (quotes, bars, ticks or Level 2 updates), as FromJson reads them.</summary>
        public object[] values { get; set; }

        public string status { get; set; }

        /// <summary>The prices of the REST history reader's reply, one entry a symbol.</summary>
        public List<ValbeZa.DTO.MarketData> MarketData { get; set; } = new List<ValbeZa.DTO.MarketData>();
    }
}
