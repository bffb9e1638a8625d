/*
 * Low52Weeks%Lo column keeps the technical base's percent format, double type and parsing.
 */
using ValbeZa.Internal.Eod.Columns;
using Newtonsoft.Json;
using ValbeZa.Plugins;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class Low52WeeksPercentFromLow : TechnicalColumnBase
    {
        public override string DisplayName => "Low52Weeks%Lo";

        public Low52WeeksPercentFromLow()
        {
        }
    }
}
