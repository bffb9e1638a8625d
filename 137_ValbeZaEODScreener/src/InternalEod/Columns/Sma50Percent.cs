/*
 * Sma50% column keeps the technical base's format, double type and parsing.
 */
using ValbeZa.Internal.Eod.Columns;
using Newtonsoft.Json;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class Sma50Percent : TechnicalColumnBase
    {
        public override string DisplayName => "Sma50%";

        public Sma50Percent()
        {
        }
    }
}
