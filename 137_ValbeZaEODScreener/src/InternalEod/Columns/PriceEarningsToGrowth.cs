/*
 * Declares the P/E/Growth column on DoubleColumnBase, with up to two decimals, so 1.257 shows as
 * 1.26.
 */
using ValbeZa.Internal.Eod.Columns;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class PriceEarningsToGrowth : DoubleColumnBase
    {
        public override string DisplayName => "P/E/Growth";
        protected override string DgvColumnFormat => "0.##";
    }
}
