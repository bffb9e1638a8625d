/*
 * High50Days%Hi column keeps the technical base's percent format and double column type.
 */
using ValbeZa.Internal.Eod.Columns;
using Newtonsoft.Json;
using ValbeZa.Plugins;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class High50DaysPercentFromHigh : TechnicalColumnBase
    {
        public override string DisplayName => "High50Days%Hi";

        public High50DaysPercentFromHigh()
        {
        }
    }
}
