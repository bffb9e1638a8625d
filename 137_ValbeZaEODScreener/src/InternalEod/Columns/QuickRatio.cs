/*
 * Declares the Quick Ratio column on FinancialColumnBase, with exactly two decimals, so 0.8 shows
 * as 0.80.
 */
using System.Windows.Forms;
using ValbeZa.Internal.Eod.Columns;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class QuickRatio : FinancialColumnBase
    {
        public override string DisplayName => "Quick Ratio";
        protected override string DgvColumnFormat => "0.00";
    }
}
