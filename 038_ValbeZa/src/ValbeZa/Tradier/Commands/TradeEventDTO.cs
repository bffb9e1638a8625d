/*
 * Holds one trade event as deserialized from the history reply; AccountHistoryRequest turns each
 * into a filled order.
 */
namespace ValbeZa.Tradier.Commands
{
    public class TradeEventDTO
    {   
        public double commission { get; set; }
        public string description { get; set; }
        public double price { get; set; }
        public double quantity { get; set; }
        public string symbol { get; set; }
        public string trade_type { get; set; }
    }
}
