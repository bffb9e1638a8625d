/*
 * Declares a FinancialColumnBase column whose Name and DisplayName are both "Dividend (12
 * Months)", with two fixed decimals.
 */
using System.Windows.Forms;
using ValbeZa.Internal.Eod.Columns;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class DividentYield : FinancialColumnBase
    {
        public override string Name => "Dividend (12 Months)";
        public override string DisplayName => "Dividend (12 Months)";
        protected override string DgvColumnFormat => "0.00";
    }
}
