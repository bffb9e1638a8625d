/*
 * Holds one market tick: timestamp, price and traded volume.
 */
namespace ValbeZa.Tradier.Commands.Market
{
    public class TickDTO
    {        
        public long timestamp { get; set; }
        public double price { get; set; }
        public long volume { get; set; }
    }
}
