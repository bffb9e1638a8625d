/*
 * Declares the Open column, with two fixed decimals. Price's ParseData subtracts this column's
 * record value from the price.
 */
using System.Windows.Forms;
using ValbeZa.Internal.Eod.Columns;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class Open : DoubleColumnBase
    {
        public override string DisplayName => "Open";
        protected override string DgvColumnFormat => "0.00";
    }
}
