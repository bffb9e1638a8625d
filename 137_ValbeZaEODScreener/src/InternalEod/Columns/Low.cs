/*
 * Declares the Low column on DoubleColumnBase, with two fixed decimals, so 7.1 shows as 7.10.
 */
using System.Windows.Forms;
using ValbeZa.Internal.Eod.Columns;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class Low : DoubleColumnBase
    {
        public override string DisplayName => "Low";
        protected override string DgvColumnFormat => "0.00";
    }
}
