/*
 * Holds a name and an entry-signal string in two settable properties.
 */
namespace ValbeZa.Plugins
{
    public class OrderChangeParams
    {
        public string Name { get; set; }

        public string FromEntrySignal { get; set; }

        public OrderChangeParams()
        {
        }

        public OrderChangeParams(ITradingOrder order)
        {
        }
    }
}
