/*
 * Declares the EPS/Past5Y valuation column, where "0.##" drops trailing zeros, so 3.00 shows as 3.
 */
using System.Windows.Forms;
using ValbeZa.Internal.Eod.Columns;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class EpsGrowthPast5Y : ValuationColumnBase
    {
        public override string DisplayName => "EPS/Past5Y";
        protected override string DgvColumnFormat => "0.##";
    }
}
