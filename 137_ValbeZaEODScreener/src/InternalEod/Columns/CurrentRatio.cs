/*
 * Declares the Current Ratio column on FinancialColumnBase, with exactly two decimals, so 1.5
 * shows as 1.50.
 */
using System.Windows.Forms;
using ValbeZa.Internal.Eod.Columns;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class CurrentRatio : FinancialColumnBase
    {
        public override string DisplayName => "Current Ratio";
        protected override string DgvColumnFormat => "0.00";
    }
}
