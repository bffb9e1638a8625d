/*
 * Declares the Sales/Past5Y valuation column with up to two decimals, so 8.333 shows as 8.33.
 */
using System.Windows.Forms;
using ValbeZa.Internal.Eod.Columns;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class SalesGrowthPast5Y : ValuationColumnBase
    {
        public override string DisplayName => "Sales/Past5Y";
        protected override string DgvColumnFormat => "0.##";
    }
}
