/*
 * Declares the Sales USD/Share valuation column, which keeps the base class's DgvColumnFormat.
 */
using System.Windows.Forms;
using ValbeZa.Internal.Eod.Columns;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class SalesUsdPerShare : ValuationColumnBase
    {
        public override string DisplayName => "Sales USD/Share";
    }
}
