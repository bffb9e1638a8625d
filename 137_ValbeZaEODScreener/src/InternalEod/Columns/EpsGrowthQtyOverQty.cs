/*
 * Declares a ValuationColumnBase column named and displayed "EPS/QoQ", rounded to at most two
 * decimals, so 0.456 shows as 0.46.
 */
using ValbeZa.Internal.Eod.Columns;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class EpsGrowthQtyOverQty : ValuationColumnBase
    {
        public override string Name => "EPS/QoQ";
        public override string DisplayName => "EPS/QoQ";
        protected override string DgvColumnFormat => "0.##";
    }
}
