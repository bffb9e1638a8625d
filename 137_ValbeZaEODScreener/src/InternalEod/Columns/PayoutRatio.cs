/*
 * Declares the Payout Ratio column on FinancialColumnBase, with exactly two decimals, so 0.4 shows
 * as 0.40.
 */
using System.Windows.Forms;
using ValbeZa.Internal.Eod.Columns;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class PayoutRatio : FinancialColumnBase
    {
        public override string DisplayName => "Payout Ratio";
        protected override string DgvColumnFormat => "0.00";
    }
}
