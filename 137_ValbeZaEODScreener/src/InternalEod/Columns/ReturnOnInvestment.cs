/*
 * Declares a FinancialColumnBase column whose Name and DisplayName are both "Return on
 * Investment", with two fixed decimals.
 */
using System.Windows.Forms;
using ValbeZa.Internal.Eod.Columns;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class ReturnOnInvestment : FinancialColumnBase
    {
        public override string Name => "Return on Investment";
        public override string DisplayName => "Return on Investment";
        protected override string DgvColumnFormat => "0.00";
    }
}
