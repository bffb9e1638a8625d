/*
 * Declares the EPS/Past1Y valuation column, where "0.##" shows at most two decimals, so 12.50
 * shows as 12.5.
 */
using System.Windows.Forms;
using ValbeZa.Internal.Eod.Columns;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class EpsGrowthPast1Y : ValuationColumnBase
    {
        public override string DisplayName => "EPS/Past1Y";
        protected override string DgvColumnFormat => "0.##";
    }
}
