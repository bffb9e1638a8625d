using System.Collections.ObjectModel;

namespace ValbeZa.DTO
{
    /// <summary>A symbol's prices as the service's REST history gives them, one movement each.</summary>
    public class MarketData
    {
        public string Symbol { get; set; }

        public ObservableCollection<MarketMovement> MarketMovements { get; set; }
    }

    /// <summary>One price of a symbol at a time.</summary>
    public class MarketMovement
    {
        public decimal Price { get; set; }

        public string Timestamp { get; set; }
    }
}
