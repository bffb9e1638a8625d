/*
 * Low50Days%Lo column keeps the technical base's percent format and double column type.
 */
using ValbeZa.Internal.Eod.Columns;
using Newtonsoft.Json;
using ValbeZa.Plugins;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class Low50DaysPercentFromLow : TechnicalColumnBase
    {
        public override string DisplayName => "Low50Days%Lo";

        public Low50DaysPercentFromLow()
        {
        }
    }
}
