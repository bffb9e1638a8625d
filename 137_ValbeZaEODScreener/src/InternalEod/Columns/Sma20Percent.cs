/*
 * Sma20% column keeps the technical base's format, double type and parsing.
 */
using ValbeZa.Internal.Eod.Columns;
using Newtonsoft.Json;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class Sma20Percent : TechnicalColumnBase
    {
        public override string DisplayName => "Sma20%";

        public Sma20Percent()
        {
        }
    }
}
