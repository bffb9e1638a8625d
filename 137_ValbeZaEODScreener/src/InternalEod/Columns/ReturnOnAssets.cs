/*
 * Declares the Return on Assets column on FinancialColumnBase, with two fixed decimals, so 5 shows
 * as 5.00.
 */
using System.Windows.Forms;
using ValbeZa.Internal.Eod.Columns;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class ReturnOnAssets : FinancialColumnBase
    {
        public override string DisplayName => "Return on Assets";
        protected override string DgvColumnFormat => "0.00";
    }
}
