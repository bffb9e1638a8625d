/*
 * Sma200% column keeps the technical base's format, double type and parsing.
 */
using ValbeZa.Internal.Eod.Columns;
using Newtonsoft.Json;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class Sma200Percent : TechnicalColumnBase
    {
        public override string DisplayName => "Sma200%";

        public Sma200Percent()
        {
        }
    }
}
