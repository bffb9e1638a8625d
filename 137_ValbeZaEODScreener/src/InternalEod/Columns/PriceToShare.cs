/*
 * Declares the P/S valuation column, where "0.##" drops trailing zeros, so 2.00 shows as 2.
 */
using System.Windows.Forms;
using ValbeZa.Internal.Eod.Columns;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class PriceToShare : ValuationColumnBase
    {
        protected override string DgvColumnFormat => "0.##";
        public override string DisplayName => "P/S";
    }
}
