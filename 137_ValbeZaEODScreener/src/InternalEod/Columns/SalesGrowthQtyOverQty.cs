/*
 * Declares a ValuationColumnBase column whose Name and DisplayName are both "Sales/QoQ", where
 * "0.##" drops trailing zeros.
 */
using System.Windows.Forms;
using ValbeZa.Internal.Eod.Columns;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class SalesGrowthQtyOverQty : ValuationColumnBase
    {
        public override string Name => "Sales/QoQ";
        public override string DisplayName => "Sales/QoQ";
        protected override string DgvColumnFormat => "0.##";
    }
}
