/*
 * High52Weeks%Hi column keeps the technical base's format, double type and parsing unchanged.
 */
using ValbeZa.Internal.Eod.Columns;
using Newtonsoft.Json;
using ValbeZa.Plugins;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class High52WeeksPercentFromHigh : TechnicalColumnBase
    {
        public override string DisplayName => "High52Weeks%Hi";

        public High52WeeksPercentFromHigh()
        {
        }
    }
}
