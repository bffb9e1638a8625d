/*
 * Extension methods on Exchanges that answer whether an exchange counts as a US or a CFD exchange.
 */
namespace ValbeZa.Plugins
{
    public static class ExchangesExtensions
    {
        public static bool IsUSExchange(this Exchanges exchange)
        {
            return true;
        }

        public static bool IsCFDExchange(this Exchanges exchange)
        {
            return true;
        }
    }

}
