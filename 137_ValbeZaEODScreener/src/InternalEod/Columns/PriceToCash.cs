/*
 * Declares the P/C valuation column with up to two decimals, so 4.10 shows as 4.1.
 */
using System.Windows.Forms;
using ValbeZa.Internal.Eod.Columns;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class PriceToCash : ValuationColumnBase
    {
        protected override string DgvColumnFormat => "0.##";
        public override string DisplayName => "P/C";
    }
}
