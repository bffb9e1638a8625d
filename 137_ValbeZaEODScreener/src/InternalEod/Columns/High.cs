/*
 * Declares the High column on DoubleColumnBase, with two fixed decimals, so 7 shows as 7.00.
 */
using System.Windows.Forms;
using ValbeZa.Internal.Eod.Columns;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class High : DoubleColumnBase
    {
        public override string DisplayName => "High";
        protected override string DgvColumnFormat => "0.00";
    }
}
