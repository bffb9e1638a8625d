/*
 * Volatility1Month column, with the performance base's percent format and no column type override.
 */
using ValbeZa.Internal.Eod.Columns;
using Newtonsoft.Json;
using ValbeZa.Plugins;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class Volatility1Month : PerformanceColumnBase
    {
        public override string DisplayName => "Volatility1Month";

        public Volatility1Month()
        {
        }
    }
}
